/*
 * Holds an ERP login name and its password as plain strings.
 */
namespace DRAROTRO.HumanResources.ComunicaSegSocial.Helpers
{
    class ErpUser
    {
        public string Login { get; set; }
        public string Pwd { get; set; }
    }
}
