using DRAROTRO.HumanResources.ComunicaSegSocial.Engines;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Helpers
{
    /// <summary>
    /// One installed ERP product line, with the engine that serves it and its install folder.
    /// </summary>
    class DtoProduct
    {
        public string Linha { get; set; }
        public int Versao { get; set; }
        public string DescricaoVersao { get; set; }
        public Enums.LinhaProdutos LinhaProduto { get; set; }
        public EngineBase Engine { get; set; }
        public string Location { get; set; }
    }
}
