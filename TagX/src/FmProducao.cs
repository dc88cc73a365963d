/*
 * Acts as the main window of the production module. When the window loads it signs the user in
 * through a modal dialog and reads the operator record and then the operator's group. It copies
 * their fields into the static Comum members and rejects the user by closing the window. It then
 * loads parameters. After that the menus open each production or quality screen as a modal dialog,
 * one at a time.
 */
using Modelo.Cadastro;
using Persistencia.Cadastro;
using System;
using System.Windows.Forms;
using Visao.Cadastro;
using Visao.Producao;

namespace TagX
{
    /// <summary>
    /// Holds no state of its own beyond its controls. Everything set during load goes into Comum,
    /// which is shared by the whole process.
    /// </summary>
    public class FmProducao : Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label cmVersao;
        private System.Windows.Forms.Label cmBradatro;
        private System.Windows.Forms.PictureBox cmImagemInicial;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOS;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDivisao;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOrcamento;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMontagem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemControleQualidade;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEngenharia;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPlanejamento;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArvore;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExecucao;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProducaoExpressa;
        private System.Windows.Forms.ToolStripMenuItem planoDeProduçãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produçãoPlanejadaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levantamentoDeNecessidadesIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levantamentoDeNecessidadesIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem laudosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem examesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtosXExamesToolStripMenuItem;
        /// <summary>
        /// Designer container for non-visual components; it stays null unless something is added to
        /// it, which Dispose checks for.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor only builds the controls. Sign-in is deferred to fm_Load, which
        /// InitializeComponent attaches to the Load event, so it runs when the window is first
        /// shown.
        /// </summary>
        public FmProducao()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Runs on load. It shows the sign-in dialog, then fills the Comum globals first from the
        /// operator record and then from the operator's group.
        /// </summary>
        private void fm_Load(object sender, EventArgs e)
        {
            fmIdent fmId = new fmIdent();
            // ShowDialog blocks until the sign-in dialog closes, so GetValidacao and GetOperador
            // read its final state.
            fmId.ShowDialog();
            // A failed or cancelled sign-in leaves GetValidacao false, and the window closes
            // before any Comum value is written.
            if (fmId.GetValidacao() == false)
            {
                Close();
                // Close does not stop this method. Each return after a Close keeps the remaining
                // lookups and Comum writes from running for a rejected user.
                return;
            }
            // PEGA INFORMAÇÕES SOBRE O OPERADOR
            Operador operador = new Operador();
            // The code from the dialog is the only key given to Ler. Nome, Liberacao, CodGrupo and
            // CodLocalFat are all read back from the filled object.
            operador.Codigo = fmId.GetOperador();
            // Ler fills the Operador passed in; any returned text other than "" is treated as an
            // error and closes the form.
            string retorno = OperadorDAL.Ler(operador);
            if (!retorno.Equals(""))
            {
                Close();
                return;
            }

            // These writes come before the Liberacao check, so a user rejected at the next step
            // still leaves these Comum values set while the window closes.
            Comum.CodOperador = operador.Codigo;// VARIAVEIS GLOBAIS DO SISTEMA
            Comum.OperadorNome = operador.Nome;
            Comum.OperadorLiberacao = operador.Liberacao;
            Comum.OperadorGrupo = operador.CodGrupo;
            Comum.LocalFaturamento = operador.CodLocalFat;
            // At this step only an operator whose own Liberacao is "G" is kept.
            if (!Comum.OperadorLiberacao.Equals("G"))
            {
                Close();
                return;
            }

            // PEGA INFORMACOES SOBRE O GRUPO 
            OperadorGrupo operadorgrupo = new OperadorGrupo();
            // The group is looked up by the operator's CodGrupo, so the operator must be read
            // before it.
            operadorgrupo.Codigo = operador.CodGrupo;
            // Uses the same convention as OperadorDAL.Ler: the object passed in is filled, and ""
            // means success.
            retorno = OperadorGrupoDAL.Ler(operadorgrupo);
            if (!retorno.Equals(""))
            {
                Close();
                return;
            }
            // The group's filial, client and seller restrictions go into Comum for later screens
            // to read; nothing in this window uses them.
            Comum.CodFilial = operadorgrupo.CodFilial;
            Comum.CodFilialRestrita = operadorgrupo.CodFilialRestrita;
            Comum.CodClienteRestrito = operadorgrupo.CodClienteRestrito;
            Comum.CodFornecedorRestrito = operadorgrupo.CodClienteRestrito;
            Comum.CodVendedorRestrito = operadorgrupo.CodVendedorRestrito;
            Comum.CodFilialRestrita = operadorgrupo.CodFilialRestrita;
            // The group's Liberacao replaces the operator's, so later reads of
            // Comum.OperadorLiberacao see the group value. A group value of "B" closes the form.
            Comum.OperadorLiberacao = operadorgrupo.Liberacao;
            // Combined with the earlier check, a user passes only if the operator's own value is
            // "G" and the group's value is not "B". For example, operator "G" with group "B"
            // closes, while operator "G" with group "A" stays open, and Comum.OperadorLiberacao
            // then holds "A".
            if (Comum.OperadorLiberacao.Equals("B"))
            {
                Close();
                return;
            }
            // Only reached when every check passes.
            fmId.Dispose();
            // Parameters are loaded last, after the operator and group checks.
            ParametroDAL.Carga("PV");
        }

        /// <summary>
        /// The Alt+S shortcut set in InitializeComponent also reaches this handler.
        /// </summary>
        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each menu handler opens its screen modally and disposes it after it closes. ShowDialog
        /// does not dispose the form by itself.
        /// </summary>
        private void EngenhariaMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks here and keeps the main menu unusable until this screen closes, so
            // only one production screen is open at a time.
            FmProdEngenharia form = new FmProdEngenharia();
            form.ShowDialog();
            // Disposing right after ShowDialog returns frees the screen's window resources; a new
            // instance is built on each click.
            form.Dispose();
        }

        private void ArvoreMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void PlanejamentoPlanosMenuItem_Click(object sender, EventArgs e)
        {
            // Opened by the Plano de Produção item under Planejamento.
            FmProdProgramacao form = new FmProdProgramacao();
            form.ShowDialog();
            form.Dispose();
        }

        private void OSMenuItem_Click(object sender, EventArgs e)
        {
            // Opened by the OS item.
            FmProdOS form = new FmProdOS();
            form.ShowDialog();
            form.Dispose();
        }

        private void ExecucaoMenuItem_Click(object sender, EventArgs e)
        {
            // Opened by the Execuçao de OS item.
            FmProdExecucao form = new FmProdExecucao();
            form.ShowDialog();
            form.Dispose();
        }

        private void ExpressaMenuItem_Click(object sender, EventArgs e)
        {
            // Opened by the Produção Expressa item.
            FmProdExpressa form = new FmProdExpressa();
            form.ShowDialog();
            form.Dispose();
        }

        private void LaudosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened by Laudos under Controle de Qualidade, like the next two handlers.
            FmProdCQLaudos form = new FmProdCQLaudos();
            form.ShowDialog();
            form.Dispose();
        }

        private void ExamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FmProdCQExames form = new FmProdCQExames();
            form.ShowDialog();
            form.Dispose();
        }

        private void ProdutosXExamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FmProdCQExamesProdutos form = new FmProdCQExamesProdutos();
            form.ShowDialog();
            form.Dispose();
        }
        #endregion Methods

        /// <summary>
        /// Only the designer container is disposed here; base.Dispose handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from finalization, and managed objects such
            // as the container are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, whatever the branch above did, so the Form's own cleanup runs in both
            // modes.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Produção, Planejamento and Controle de Qualidade only open submenus. cmImagemInicial is
        /// anchored on all sides, so it stretches with the maximized window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmProducao));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEngenharia = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemArvore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPlanejamento = new System.Windows.Forms.ToolStripMenuItem();
            this.planoDeProduçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produçãoPlanejadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levantamentoDeNecessidadesIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levantamentoDeNecessidadesIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExecucao = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProducaoExpressa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDivisao = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOrcamento = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMontagem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemControleQualidade = new System.Windows.Forms.ToolStripMenuItem();
            this.laudosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.examesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosXExamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmVersao = new System.Windows.Forms.Label();
            this.cmBradatro = new System.Windows.Forms.Label();
            this.cmImagemInicial = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmImagemInicial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.sairToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(980, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEngenharia,
            this.toolStripMenuItemArvore,
            this.toolStripMenuItemPlanejamento,
            this.toolStripMenuItemOS,
            this.toolStripMenuItemExecucao,
            this.toolStripMenuItemProducaoExpressa,
            this.toolStripMenuItemDivisao,
            this.toolStripMenuItemOrcamento,
            this.toolStripMenuItemMontagem,
            this.toolStripMenuItemControleQualidade});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(70, 20);
            this.toolStripMenuItem4.Text = "Produção";
            // 
            // toolStripMenuItemEngenharia
            // 
            this.toolStripMenuItemEngenharia.Name = "toolStripMenuItemEngenharia";
            this.toolStripMenuItemEngenharia.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemEngenharia.Text = "Engenharia";
            this.toolStripMenuItemEngenharia.Click += new System.EventHandler(this.EngenhariaMenuItem_Click);
            // 
            // toolStripMenuItemArvore
            // 
            this.toolStripMenuItemArvore.Name = "toolStripMenuItemArvore";
            this.toolStripMenuItemArvore.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemArvore.Text = "Árvore Estrutura";
            this.toolStripMenuItemArvore.Click += new System.EventHandler(this.ArvoreMenuItem_Click);
            // 
            // toolStripMenuItemPlanejamento
            // 
            this.toolStripMenuItemPlanejamento.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planoDeProduçãoToolStripMenuItem,
            this.produçãoPlanejadaToolStripMenuItem,
            this.levantamentoDeNecessidadesIToolStripMenuItem,
            this.levantamentoDeNecessidadesIIToolStripMenuItem});
            this.toolStripMenuItemPlanejamento.Name = "toolStripMenuItemPlanejamento";
            this.toolStripMenuItemPlanejamento.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemPlanejamento.Text = "Planejamento";
            // 
            // planoDeProduçãoToolStripMenuItem
            // 
            this.planoDeProduçãoToolStripMenuItem.Name = "planoDeProduçãoToolStripMenuItem";
            this.planoDeProduçãoToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.planoDeProduçãoToolStripMenuItem.Text = "Plano de Produção";
            this.planoDeProduçãoToolStripMenuItem.Click += new System.EventHandler(this.PlanejamentoPlanosMenuItem_Click);
            // 
            // produçãoPlanejadaToolStripMenuItem
            // 
            this.produçãoPlanejadaToolStripMenuItem.Name = "produçãoPlanejadaToolStripMenuItem";
            this.produçãoPlanejadaToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.produçãoPlanejadaToolStripMenuItem.Text = "Produção Planejada";
            // 
            // levantamentoDeNecessidadesIToolStripMenuItem
            // 
            this.levantamentoDeNecessidadesIToolStripMenuItem.Name = "levantamentoDeNecessidadesIToolStripMenuItem";
            this.levantamentoDeNecessidadesIToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.levantamentoDeNecessidadesIToolStripMenuItem.Text = "Levantamento de Necessidades I";
            // 
            // levantamentoDeNecessidadesIIToolStripMenuItem
            // 
            this.levantamentoDeNecessidadesIIToolStripMenuItem.Name = "levantamentoDeNecessidadesIIToolStripMenuItem";
            this.levantamentoDeNecessidadesIIToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.levantamentoDeNecessidadesIIToolStripMenuItem.Text = "Levantamento de Necessidades II";
            // 
            // toolStripMenuItemOS
            // 
            this.toolStripMenuItemOS.Name = "toolStripMenuItemOS";
            this.toolStripMenuItemOS.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemOS.Text = "OS";
            this.toolStripMenuItemOS.Click += new System.EventHandler(this.OSMenuItem_Click);
            // 
            // toolStripMenuItemExecucao
            // 
            this.toolStripMenuItemExecucao.Name = "toolStripMenuItemExecucao";
            this.toolStripMenuItemExecucao.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemExecucao.Text = "Execuçao de OS";
            this.toolStripMenuItemExecucao.Click += new System.EventHandler(this.ExecucaoMenuItem_Click);
            // 
            // toolStripMenuItemProducaoExpressa
            // 
            this.toolStripMenuItemProducaoExpressa.Name = "toolStripMenuItemProducaoExpressa";
            this.toolStripMenuItemProducaoExpressa.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemProducaoExpressa.Text = "Produção Expressa";
            this.toolStripMenuItemProducaoExpressa.Click += new System.EventHandler(this.ExpressaMenuItem_Click);
            // 
            // toolStripMenuItemDivisao
            // 
            this.toolStripMenuItemDivisao.Name = "toolStripMenuItemDivisao";
            this.toolStripMenuItemDivisao.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemDivisao.Text = "Divisão";
            // 
            // toolStripMenuItemOrcamento
            // 
            this.toolStripMenuItemOrcamento.Name = "toolStripMenuItemOrcamento";
            this.toolStripMenuItemOrcamento.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemOrcamento.Text = "Orçamento";
            // 
            // toolStripMenuItemMontagem
            // 
            this.toolStripMenuItemMontagem.Name = "toolStripMenuItemMontagem";
            this.toolStripMenuItemMontagem.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemMontagem.Text = "Montagem";
            // 
            // toolStripMenuItemControleQualidade
            // 
            this.toolStripMenuItemControleQualidade.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.laudosToolStripMenuItem,
            this.examesToolStripMenuItem,
            this.produtosXExamesToolStripMenuItem});
            this.toolStripMenuItemControleQualidade.Name = "toolStripMenuItemControleQualidade";
            this.toolStripMenuItemControleQualidade.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItemControleQualidade.Text = "Controle de Qualidade";
            // 
            // laudosToolStripMenuItem
            // 
            this.laudosToolStripMenuItem.Name = "laudosToolStripMenuItem";
            this.laudosToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.laudosToolStripMenuItem.Text = "Laudos";
            this.laudosToolStripMenuItem.Click += new System.EventHandler(this.LaudosToolStripMenuItem_Click);
            // 
            // examesToolStripMenuItem
            // 
            this.examesToolStripMenuItem.Name = "examesToolStripMenuItem";
            this.examesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.examesToolStripMenuItem.Text = "Exames";
            this.examesToolStripMenuItem.Click += new System.EventHandler(this.ExamesToolStripMenuItem_Click);
            // 
            // produtosXExamesToolStripMenuItem
            // 
            this.produtosXExamesToolStripMenuItem.Name = "produtosXExamesToolStripMenuItem";
            this.produtosXExamesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.produtosXExamesToolStripMenuItem.Text = "Produtos X Exames";
            this.produtosXExamesToolStripMenuItem.Click += new System.EventHandler(this.ProdutosXExamesToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.sairToolStripMenuItem.Text = "Sair";
            this.sairToolStripMenuItem.Click += new System.EventHandler(this.sairToolStripMenuItem_Click);
            // 
            // cmVersao
            // 
            this.cmVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmVersao.AutoSize = true;
            this.cmVersao.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVersao.Location = new System.Drawing.Point(892, 533);
            this.cmVersao.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmVersao.Name = "cmVersao";
            this.cmVersao.Size = new System.Drawing.Size(87, 16);
            this.cmVersao.TabIndex = 7;
            this.cmVersao.Text = "Versão 8.00.000";
            // 
            // cmBradatro
            // 
            this.cmBradatro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmBradatro.AutoSize = true;
            this.cmBradatro.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmBradatro.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmBradatro.Location = new System.Drawing.Point(855, 549);
            this.cmBradatro.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmBradatro.Name = "cmBradatro";
            this.cmBradatro.Size = new System.Drawing.Size(125, 16);
            this.cmBradatro.TabIndex = 8;
            this.cmBradatro.Text = "Bradatro     (00)5555.0100";
            // 
            // cmImagemInicial
            // 
            this.cmImagemInicial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmImagemInicial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmImagemInicial.InitialImage = ((System.Drawing.Image)(resources.GetObject("cmImagemInicial.InitialImage")));
            this.cmImagemInicial.Location = new System.Drawing.Point(0, 27);
            this.cmImagemInicial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmImagemInicial.Name = "cmImagemInicial";
            this.cmImagemInicial.Size = new System.Drawing.Size(980, 468);
            this.cmImagemInicial.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cmImagemInicial.TabIndex = 9;
            this.cmImagemInicial.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = global::TagX.Properties.Resources.Logo;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 509);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(292, 63);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // FmProducao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(980, 575);
            this.Controls.Add(this.cmImagemInicial);
            this.Controls.Add(this.cmBradatro);
            this.Controls.Add(this.cmVersao);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "FmProducao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tag V8";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmImagemInicial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
