using StdBE100.StdBETipos;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Helpers
{
    static class Enums
    {
        public enum LinhaProdutos
        {
            lpEmpresarial,
            lpProfissional
        }

        /// <summary>
        /// The ERP platform type of a product line, as an int.
        /// </summary>
        public static int ToIntPlatFormType(LinhaProdutos linha)
        {
            return (int)(linha == LinhaProdutos.lpProfissional ? EnumTipoPlataforma.Profissional : EnumTipoPlataforma.Empresarial);
        }
    }
}
