namespace TagX
{
    partial class FmCRM
    {
        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmCRM));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.assuntosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.classesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contatosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bancosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.carteirasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.equipesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nCMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.territóriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regiõesFiscaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unidadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filiaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gruposImpostosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gruposPrecosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendedoresECompradoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.espéciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categoriasDeCréditoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiposDeCliforToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientesEFornecedoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.regrasDeNegócioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gruposDeCCustoStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.centrosDeCustoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naturezasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cFOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transaçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sériesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locaisDeFaturamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportadorasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marcasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mudaBancoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.financeiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.condiçõesDePagamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grupoDeCaixaStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.caixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.depósitoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferênciasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adiantamentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contasAPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contasAReceberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.faturamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saídaParaClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contabilidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmVersao = new System.Windows.Forms.Label();
            this.cmBradatro = new System.Windows.Forms.Label();
            this.cmImagemInicial = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmImagemInicial)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.cadastrosToolStripMenuItem,
            this.financeiroToolStripMenuItem,
            this.faturamentoToolStripMenuItem,
            this.contabilidadeToolStripMenuItem,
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
            this.toolStripMenuItem5,
            this.toolStripMenuItem7,
            this.toolStripMenuItem6,
            this.assuntosToolStripMenuItem,
            this.toolStripMenuItem9,
            this.toolStripMenuItem1,
            this.classesToolStripMenuItem,
            this.consultoresToolStripMenuItem,
            this.chatersToolStripMenuItem,
            this.agendaToolStripMenuItem,
            this.contatosToolStripMenuItem});
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem4.Text = "Chat";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem5.Text = "Atendimento";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem7.Text = "Negociações";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem6.Text = "Tarefas";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // assuntosToolStripMenuItem
            // 
            this.assuntosToolStripMenuItem.Name = "assuntosToolStripMenuItem";
            this.assuntosToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.assuntosToolStripMenuItem.Text = "Assuntos";
            this.assuntosToolStripMenuItem.Click += new System.EventHandler(this.assuntosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem9.Text = "Atividades";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem1.Text = "Resultados";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // classesToolStripMenuItem
            // 
            this.classesToolStripMenuItem.Name = "classesToolStripMenuItem";
            this.classesToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.classesToolStripMenuItem.Text = "Classes";
            this.classesToolStripMenuItem.Click += new System.EventHandler(this.classesToolStripMenuItem_Click);
            // 
            // consultoresToolStripMenuItem
            // 
            this.consultoresToolStripMenuItem.Name = "consultoresToolStripMenuItem";
            this.consultoresToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.consultoresToolStripMenuItem.Text = "Consultores";
            this.consultoresToolStripMenuItem.Click += new System.EventHandler(this.consultoresToolStripMenuItem_Click);
            // 
            // chatersToolStripMenuItem
            // 
            this.chatersToolStripMenuItem.Name = "chatersToolStripMenuItem";
            this.chatersToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.chatersToolStripMenuItem.Text = "Chaters";
            this.chatersToolStripMenuItem.Click += new System.EventHandler(this.chatersToolStripMenuItem_Click);
            // 
            // agendaToolStripMenuItem
            // 
            this.agendaToolStripMenuItem.Name = "agendaToolStripMenuItem";
            this.agendaToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.agendaToolStripMenuItem.Text = "Agenda";
            this.agendaToolStripMenuItem.Click += new System.EventHandler(this.agendaToolStripMenuItem_Click);
            // 
            // contatosToolStripMenuItem
            // 
            this.contatosToolStripMenuItem.Name = "contatosToolStripMenuItem";
            this.contatosToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.contatosToolStripMenuItem.Text = "Contatos";
            this.contatosToolStripMenuItem.Click += new System.EventHandler(this.contatosToolStripMenuItem_Click);
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bancosToolStripMenuItem1,
            this.carteirasToolStripMenuItem,
            this.equipesToolStripMenuItem,
            this.nCMToolStripMenuItem,
            this.cestToolStripMenuItem,
            this.cSTToolStripMenuItem,
            this.territóriosToolStripMenuItem,
            this.regiõesFiscaisToolStripMenuItem,
            this.unidadesToolStripMenuItem,
            this.estadosToolStripMenuItem,
            this.filiaisToolStripMenuItem,
            this.gruposImpostosToolStripMenuItem,
            this.gruposPrecosToolStripMenuItem,
            this.vendedoresECompradoresToolStripMenuItem,
            this.espéciesToolStripMenuItem,
            this.categoriasDeCréditoToolStripMenuItem,
            this.tiposDeCliforToolStripMenuItem,
            this.clientesEFornecedoresToolStripMenuItem,
            this.regrasDeNegócioToolStripMenuItem,
            this.gruposDeCCustoStripMenuItem4,
            this.centrosDeCustoToolStripMenuItem,
            this.naturezasToolStripMenuItem,
            this.produtosToolStripMenuItem,
            this.cFOPToolStripMenuItem,
            this.textosToolStripMenuItem,
            this.transaçõesToolStripMenuItem,
            this.sériesToolStripMenuItem,
            this.locaisDeFaturamentoToolStripMenuItem,
            this.transportadorasToolStripMenuItem,
            this.marcasToolStripMenuItem,
            this.consultaToolStripMenuItem,
            this.mudaBancoToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Text = "Cadastros";
            // 
            // bancosToolStripMenuItem1
            // 
            this.bancosToolStripMenuItem1.Name = "bancosToolStripMenuItem1";
            this.bancosToolStripMenuItem1.Text = "Bancos";
            this.bancosToolStripMenuItem1.Click += new System.EventHandler(this.bancosToolStripMenuItem1_Click);
            // 
            // carteirasToolStripMenuItem
            // 
            this.carteirasToolStripMenuItem.Name = "carteirasToolStripMenuItem";
            this.carteirasToolStripMenuItem.Text = "Carteiras";
            this.carteirasToolStripMenuItem.Click += new System.EventHandler(this.carteirasToolStripMenuItem_Click);
            // 
            // equipesToolStripMenuItem
            // 
            this.equipesToolStripMenuItem.Name = "equipesToolStripMenuItem";
            this.equipesToolStripMenuItem.Text = "Equipes";
            this.equipesToolStripMenuItem.Click += new System.EventHandler(this.equipesToolStripMenuItem_Click);
            // 
            // nCMToolStripMenuItem
            // 
            this.nCMToolStripMenuItem.Name = "nCMToolStripMenuItem";
            this.nCMToolStripMenuItem.Text = "NCM";
            this.nCMToolStripMenuItem.Click += new System.EventHandler(this.nCMToolStripMenuItem_Click);
            // 
            // cestToolStripMenuItem
            // 
            this.cestToolStripMenuItem.Name = "cestToolStripMenuItem";
            this.cestToolStripMenuItem.Text = "Cest";
            this.cestToolStripMenuItem.Click += new System.EventHandler(this.cestToolStripMenuItem_Click);
            // 
            // cSTToolStripMenuItem
            // 
            this.cSTToolStripMenuItem.Name = "cSTToolStripMenuItem";
            this.cSTToolStripMenuItem.Text = "CST";
            this.cSTToolStripMenuItem.Click += new System.EventHandler(this.cSTToolStripMenuItem_Click);
            // 
            // territóriosToolStripMenuItem
            // 
            this.territóriosToolStripMenuItem.Name = "territóriosToolStripMenuItem";
            this.territóriosToolStripMenuItem.Text = "Territórios";
            this.territóriosToolStripMenuItem.Click += new System.EventHandler(this.territóriosToolStripMenuItem_Click);
            // 
            // regiõesFiscaisToolStripMenuItem
            // 
            this.regiõesFiscaisToolStripMenuItem.Name = "regiõesFiscaisToolStripMenuItem";
            this.regiõesFiscaisToolStripMenuItem.Text = "Regiões Fiscais";
            this.regiõesFiscaisToolStripMenuItem.Click += new System.EventHandler(this.regiõesFiscaisToolStripMenuItem_Click);
            // 
            // unidadesToolStripMenuItem
            // 
            this.unidadesToolStripMenuItem.Name = "unidadesToolStripMenuItem";
            this.unidadesToolStripMenuItem.Text = "Unidades";
            this.unidadesToolStripMenuItem.Click += new System.EventHandler(this.unidadesToolStripMenuItem_Click);
            // 
            // estadosToolStripMenuItem
            // 
            this.estadosToolStripMenuItem.Name = "estadosToolStripMenuItem";
            this.estadosToolStripMenuItem.Text = "Estados";
            this.estadosToolStripMenuItem.Click += new System.EventHandler(this.estadosToolStripMenuItem_Click);
            // 
            // filiaisToolStripMenuItem
            // 
            this.filiaisToolStripMenuItem.Name = "filiaisToolStripMenuItem";
            this.filiaisToolStripMenuItem.Text = "Filiais";
            this.filiaisToolStripMenuItem.Click += new System.EventHandler(this.filiaisToolStripMenuItem_Click);
            // 
            // gruposImpostosToolStripMenuItem
            // 
            this.gruposImpostosToolStripMenuItem.Name = "gruposImpostosToolStripMenuItem";
            this.gruposImpostosToolStripMenuItem.Text = "Grupos de Impostos";
            this.gruposImpostosToolStripMenuItem.Click += new System.EventHandler(this.gruposImpostosToolStripMenuItem_Click);
            // 
            // gruposPrecosToolStripMenuItem
            // 
            this.gruposPrecosToolStripMenuItem.Name = "gruposPrecosToolStripMenuItem";
            this.gruposPrecosToolStripMenuItem.Text = "Grupos de Preços";
            this.gruposPrecosToolStripMenuItem.Click += new System.EventHandler(this.gruposPrecosToolStripMenuItem_Click);
            // 
            // vendedoresECompradoresToolStripMenuItem
            // 
            this.vendedoresECompradoresToolStripMenuItem.Name = "vendedoresECompradoresToolStripMenuItem";
            this.vendedoresECompradoresToolStripMenuItem.Text = "Vendedores e Compradores";
            this.vendedoresECompradoresToolStripMenuItem.Click += new System.EventHandler(this.vendedoresECompradoresToolStripMenuItem_Click);
            // 
            // espéciesToolStripMenuItem
            // 
            this.espéciesToolStripMenuItem.Name = "espéciesToolStripMenuItem";
            this.espéciesToolStripMenuItem.Text = "Espécies";
            this.espéciesToolStripMenuItem.Click += new System.EventHandler(this.espéciesToolStripMenuItem_Click);
            // 
            // categoriasDeCréditoToolStripMenuItem
            // 
            this.categoriasDeCréditoToolStripMenuItem.Name = "categoriasDeCréditoToolStripMenuItem";
            this.categoriasDeCréditoToolStripMenuItem.Text = "Categorias de Crédito";
            this.categoriasDeCréditoToolStripMenuItem.Click += new System.EventHandler(this.categoriasDeCréditoToolStripMenuItem_Click);
            // 
            // tiposDeCliforToolStripMenuItem
            // 
            this.tiposDeCliforToolStripMenuItem.Name = "tiposDeCliforToolStripMenuItem";
            this.tiposDeCliforToolStripMenuItem.Text = "Tipos de Clifor";
            this.tiposDeCliforToolStripMenuItem.Click += new System.EventHandler(this.tiposDeCliforToolStripMenuItem_Click);
            // 
            // clientesEFornecedoresToolStripMenuItem
            // 
            this.clientesEFornecedoresToolStripMenuItem.Name = "clientesEFornecedoresToolStripMenuItem";
            this.clientesEFornecedoresToolStripMenuItem.Text = "Clientes e Fornecedores";
            this.clientesEFornecedoresToolStripMenuItem.Click += new System.EventHandler(this.clientesEFornecedoresToolStripMenuItem_Click);
            // 
            // regrasDeNegócioToolStripMenuItem
            // 
            this.regrasDeNegócioToolStripMenuItem.Name = "regrasDeNegócioToolStripMenuItem";
            this.regrasDeNegócioToolStripMenuItem.Text = "Regras de Negócio";
            this.regrasDeNegócioToolStripMenuItem.Click += new System.EventHandler(this.regrasDeNegócioToolStripMenuItem_Click);
            // 
            // gruposDeCCustoStripMenuItem4
            // 
            this.gruposDeCCustoStripMenuItem4.Name = "gruposDeCCustoStripMenuItem4";
            this.gruposDeCCustoStripMenuItem4.Text = "Grupos de CCusto";
            this.gruposDeCCustoStripMenuItem4.Click += new System.EventHandler(this.gruposDeCCustoStripMenuItem4_Click);
            // 
            // centrosDeCustoToolStripMenuItem
            // 
            this.centrosDeCustoToolStripMenuItem.Name = "centrosDeCustoToolStripMenuItem";
            this.centrosDeCustoToolStripMenuItem.Text = "Centros de Custo";
            this.centrosDeCustoToolStripMenuItem.Click += new System.EventHandler(this.centrosDeCustoToolStripMenuItem_Click);
            // 
            // naturezasToolStripMenuItem
            // 
            this.naturezasToolStripMenuItem.Name = "naturezasToolStripMenuItem";
            this.naturezasToolStripMenuItem.Text = "Naturezas";
            this.naturezasToolStripMenuItem.Click += new System.EventHandler(this.naturezasToolStripMenuItem_Click);
            // 
            // produtosToolStripMenuItem
            // 
            this.produtosToolStripMenuItem.Name = "produtosToolStripMenuItem";
            this.produtosToolStripMenuItem.Text = "Produtos";
            this.produtosToolStripMenuItem.Click += new System.EventHandler(this.produtosToolStripMenuItem_Click);
            // 
            // cFOPToolStripMenuItem
            // 
            this.cFOPToolStripMenuItem.Name = "cFOPToolStripMenuItem";
            this.cFOPToolStripMenuItem.Text = "CFOP";
            this.cFOPToolStripMenuItem.Click += new System.EventHandler(this.cFOPToolStripMenuItem_Click);
            // 
            // textosToolStripMenuItem
            // 
            this.textosToolStripMenuItem.Name = "textosToolStripMenuItem";
            this.textosToolStripMenuItem.Text = "Textos";
            this.textosToolStripMenuItem.Click += new System.EventHandler(this.textosToolStripMenuItem_Click);
            // 
            // transaçõesToolStripMenuItem
            // 
            this.transaçõesToolStripMenuItem.Name = "transaçõesToolStripMenuItem";
            this.transaçõesToolStripMenuItem.Text = "Transações";
            this.transaçõesToolStripMenuItem.Click += new System.EventHandler(this.transaçõesToolStripMenuItem_Click);
            // 
            // sériesToolStripMenuItem
            // 
            this.sériesToolStripMenuItem.Name = "sériesToolStripMenuItem";
            this.sériesToolStripMenuItem.Text = "Séries";
            this.sériesToolStripMenuItem.Click += new System.EventHandler(this.sériesToolStripMenuItem_Click);
            // 
            // locaisDeFaturamentoToolStripMenuItem
            // 
            this.locaisDeFaturamentoToolStripMenuItem.Name = "locaisDeFaturamentoToolStripMenuItem";
            this.locaisDeFaturamentoToolStripMenuItem.Text = "Locais de Faturamento";
            this.locaisDeFaturamentoToolStripMenuItem.Click += new System.EventHandler(this.locaisDeFaturamentoToolStripMenuItem_Click);
            // 
            // transportadorasToolStripMenuItem
            // 
            this.transportadorasToolStripMenuItem.Name = "transportadorasToolStripMenuItem";
            this.transportadorasToolStripMenuItem.Text = "Transportadoras";
            this.transportadorasToolStripMenuItem.Click += new System.EventHandler(this.transportadorasToolStripMenuItem_Click);
            // 
            // marcasToolStripMenuItem
            // 
            this.marcasToolStripMenuItem.Name = "marcasToolStripMenuItem";
            this.marcasToolStripMenuItem.Text = "Marcas";
            this.marcasToolStripMenuItem.Click += new System.EventHandler(this.marcasToolStripMenuItem_Click);
            // 
            // consultaToolStripMenuItem
            // 
            this.consultaToolStripMenuItem.Name = "consultaToolStripMenuItem";
            this.consultaToolStripMenuItem.Text = "Consulta";
            this.consultaToolStripMenuItem.Click += new System.EventHandler(this.consultaToolStripMenuItem_Click);
            // 
            // mudaBancoToolStripMenuItem
            // 
            this.mudaBancoToolStripMenuItem.Name = "mudaBancoToolStripMenuItem";
            this.mudaBancoToolStripMenuItem.Text = "Muda Banco";
            this.mudaBancoToolStripMenuItem.Click += new System.EventHandler(this.mudaBancoToolStripMenuItem_Click);
            // 
            // financeiroToolStripMenuItem
            // 
            this.financeiroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.condiçõesDePagamentoToolStripMenuItem,
            this.grupoDeCaixaStripMenuItem4,
            this.caixaToolStripMenuItem,
            this.saqueToolStripMenuItem,
            this.depósitoToolStripMenuItem,
            this.transferênciasToolStripMenuItem,
            this.adiantamentosToolStripMenuItem,
            this.contasAPagarToolStripMenuItem,
            this.contasAReceberToolStripMenuItem});
            this.financeiroToolStripMenuItem.Name = "financeiroToolStripMenuItem";
            this.financeiroToolStripMenuItem.Text = "Financeiro";
            // 
            // condiçõesDePagamentoToolStripMenuItem
            // 
            this.condiçõesDePagamentoToolStripMenuItem.Name = "condiçõesDePagamentoToolStripMenuItem";
            this.condiçõesDePagamentoToolStripMenuItem.Text = "Condições de Pagamento";
            this.condiçõesDePagamentoToolStripMenuItem.Click += new System.EventHandler(this.condiçõesDePagamentoToolStripMenuItem_Click);
            // 
            // grupoDeCaixaStripMenuItem4
            // 
            this.grupoDeCaixaStripMenuItem4.Name = "grupoDeCaixaStripMenuItem4";
            this.grupoDeCaixaStripMenuItem4.Text = "Grupo de Caixa";
            this.grupoDeCaixaStripMenuItem4.Click += new System.EventHandler(this.grupoDeCaixaStripMenuItem4_Click);
            // 
            // caixaToolStripMenuItem
            // 
            this.caixaToolStripMenuItem.Name = "caixaToolStripMenuItem";
            this.caixaToolStripMenuItem.Text = "Caixa";
            this.caixaToolStripMenuItem.Click += new System.EventHandler(this.caixaToolStripMenuItem_Click);
            // 
            // saqueToolStripMenuItem
            // 
            this.saqueToolStripMenuItem.Name = "saqueToolStripMenuItem";
            this.saqueToolStripMenuItem.Text = "Saque";
            this.saqueToolStripMenuItem.Click += new System.EventHandler(this.saqueToolStripMenuItem_Click);
            // 
            // depósitoToolStripMenuItem
            // 
            this.depósitoToolStripMenuItem.Name = "depósitoToolStripMenuItem";
            this.depósitoToolStripMenuItem.Text = "Depósito";
            this.depósitoToolStripMenuItem.Click += new System.EventHandler(this.depósitoToolStripMenuItem_Click);
            // 
            // transferênciasToolStripMenuItem
            // 
            this.transferênciasToolStripMenuItem.Name = "transferênciasToolStripMenuItem";
            this.transferênciasToolStripMenuItem.Text = "Transferências";
            this.transferênciasToolStripMenuItem.Click += new System.EventHandler(this.transferênciasToolStripMenuItem_Click);
            // 
            // adiantamentosToolStripMenuItem
            // 
            this.adiantamentosToolStripMenuItem.Name = "adiantamentosToolStripMenuItem";
            this.adiantamentosToolStripMenuItem.Text = "Adiantamentos";
            this.adiantamentosToolStripMenuItem.Click += new System.EventHandler(this.adiantamentosToolStripMenuItem_Click);
            // 
            // contasAPagarToolStripMenuItem
            // 
            this.contasAPagarToolStripMenuItem.Name = "contasAPagarToolStripMenuItem";
            this.contasAPagarToolStripMenuItem.Text = "Contas a Pagar";
            this.contasAPagarToolStripMenuItem.Click += new System.EventHandler(this.contasAPagarToolStripMenuItem_Click);
            // 
            // contasAReceberToolStripMenuItem
            // 
            this.contasAReceberToolStripMenuItem.Name = "contasAReceberToolStripMenuItem";
            this.contasAReceberToolStripMenuItem.Text = "Contas a Receber";
            this.contasAReceberToolStripMenuItem.Click += new System.EventHandler(this.contasAReceberToolStripMenuItem_Click);
            // 
            // faturamentoToolStripMenuItem
            // 
            this.faturamentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saídaParaClienteToolStripMenuItem});
            this.faturamentoToolStripMenuItem.Name = "faturamentoToolStripMenuItem";
            this.faturamentoToolStripMenuItem.Text = "Faturamento";
            // 
            // saídaParaClienteToolStripMenuItem
            // 
            this.saídaParaClienteToolStripMenuItem.Name = "saídaParaClienteToolStripMenuItem";
            this.saídaParaClienteToolStripMenuItem.Text = "Saída para Cliente";
            this.saídaParaClienteToolStripMenuItem.Click += new System.EventHandler(this.saídaParaClienteToolStripMenuItem_Click);
            // 
            // contabilidadeToolStripMenuItem
            // 
            this.contabilidadeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planoToolStripMenuItem,
            this.contasToolStripMenuItem});
            this.contabilidadeToolStripMenuItem.Name = "contabilidadeToolStripMenuItem";
            this.contabilidadeToolStripMenuItem.Text = "Contabilidade";
            // 
            // planoToolStripMenuItem
            // 
            this.planoToolStripMenuItem.Name = "planoToolStripMenuItem";
            this.planoToolStripMenuItem.Text = "Plano de Contas";
            this.planoToolStripMenuItem.Click += new System.EventHandler(this.planoToolStripMenuItem_Click);
            // 
            // contasToolStripMenuItem
            // 
            this.contasToolStripMenuItem.Name = "contasToolStripMenuItem";
            this.contasToolStripMenuItem.Text = "Contas";
            this.contasToolStripMenuItem.Click += new System.EventHandler(this.contasToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.sairToolStripMenuItem.Text = "Sair";
            this.sairToolStripMenuItem.Click += new System.EventHandler(this.sairToolStripMenuItem_Click);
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
            // cmVersao
            // 
            this.cmVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmVersao.AutoSize = true;
            this.cmVersao.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmVersao.Location = new System.Drawing.Point(887, 533);
            this.cmVersao.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmVersao.Name = "cmVersao";
            this.cmVersao.Size = new System.Drawing.Size(93, 16);
            this.cmVersao.TabIndex = 7;
            this.cmVersao.Text = "Versão 10.00.000";
            // 
            // cmBradatro
            // 
            this.cmBradatro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmBradatro.AutoSize = true;
            this.cmBradatro.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmBradatro.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmBradatro.Location = new System.Drawing.Point(869, 549);
            this.cmBradatro.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmBradatro.Name = "cmBradatro";
            this.cmBradatro.Size = new System.Drawing.Size(125, 16);
            this.cmBradatro.TabIndex = 8;
            this.cmBradatro.Text = "Bradatro     (00)5550.0100";
            // 
            // cmImagemInicial
            // 
            this.cmImagemInicial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmImagemInicial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmImagemInicial.Image = global::TagX.Properties.Resources.CRM;
            this.cmImagemInicial.InitialImage = ((System.Drawing.Image)(resources.GetObject("cmImagemInicial.InitialImage")));
            this.cmImagemInicial.Location = new System.Drawing.Point(0, 27);
            this.cmImagemInicial.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmImagemInicial.Name = "cmImagemInicial";
            this.cmImagemInicial.Size = new System.Drawing.Size(980, 468);
            this.cmImagemInicial.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cmImagemInicial.TabIndex = 9;
            this.cmImagemInicial.TabStop = false;
            // 
            // FmCRM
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
            this.Name = "FmCRM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TagX";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fmCRM_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmImagemInicial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label cmVersao;
        private System.Windows.Forms.Label cmBradatro;
        private System.Windows.Forms.PictureBox cmImagemInicial;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem assuntosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem classesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chatersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contatosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cadastrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bancosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem carteirasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem equipesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nCMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem territóriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regiõesFiscaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unidadesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem estadosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filiaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gruposImpostosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gruposPrecosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vendedoresECompradoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem espéciesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem categoriasDeCréditoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiposDeCliforToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientesEFornecedoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem regrasDeNegócioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gruposDeCCustoStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem centrosDeCustoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem naturezasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem produtosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cFOPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transaçõesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sériesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locaisDeFaturamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportadorasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marcasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consultaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mudaBancoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem financeiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem condiçõesDePagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grupoDeCaixaStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem caixaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saqueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem depósitoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transferênciasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adiantamentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAPagarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasAReceberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem faturamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saídaParaClienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contabilidadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contasToolStripMenuItem;
    }
    #endregion
}
