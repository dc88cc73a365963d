namespace Framework
{
    /// <summary>
    /// Item de lista/combo: texto mostrado (DisplayMember "nome") e valor gravado (ValueMember "codigo").
    /// </summary>
    public class KeyValue<TNome, TCodigo>
    {
        public KeyValue(TNome nome, TCodigo codigo)
        {
            this.nome = nome;
            this.codigo = codigo;
        }

        public TNome nome { get; set; }

        public TCodigo codigo { get; set; }
    }
}
