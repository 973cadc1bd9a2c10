/*
 * Holds a company's code, description and category as plain strings.
 */
namespace DRAROTRO.HumanResources.ComunicaSegSocial.Helpers
{
    class Company
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Categoria { get; set; }
    }
}
