// Stand-in for the ERP DRAROTRO's platform, administration and business engine, which is a host program
// that is not on these machines. It holds only the members that the program calls, and answers them from
// DataSet XML files in the product's install folder (the folder that PERCURSOSGE100 or PERCURSOSGP100
// names): one folder for each instance, with Adm.xml (the instance, users, companies, categories and
// accesses) and one <company>.xml for each company's tables. Its names and its cipher are its own.
// It runs no SQL: no database engine on these machines runs the ERP's T-SQL, so a query gets the open
// company's table that its last FROM names.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AdmBE100;
using StdBE100;
using StdBE100.StdBETipos;

namespace StdBE100
{
    public class StdBETransaccao
    {
    }

    public class StdBELoginDrarotro
    {
        public string Utilizador { get; set; }
        public string Password { get; set; }
    }
}

namespace StdBE100.StdBETipos
{
    public enum EnumTipoPlataforma { Empresarial, Profissional }

    public enum EnumTipoAmbiente { Geral, PRI_MotorAdmEmpresaSETAP, PRI_MotorAdmEmpresaSETP }
}

namespace AdmBE100
{
    public class AdmBEEmpresa
    {
        public string Identificador { get; set; }
        public string IDNome { get; set; }
        public string Categoria { get; set; }
    }

    public class AdmBECategoriaEmpresa
    {
        public string Descricao { get; set; }
    }
}

namespace Drarotro.Platform.Runtime
{
    public static class RuntimeConfiguration
    {
        public enum EnumPlatformType { Executive, Professional }

        public static string ConfigurationFolder { get; set; }

        /// <summary>The folder holds one product line, so the type picks nothing here.</summary>
        public static PlatformConfiguration Platform(EnumPlatformType? type) => new PlatformConfiguration();

        public class PlatformConfiguration
        {
            /// <summary>Each folder of the install folder is an instance.</summary>
            public IEnumerable<DirectoryInfo> Instances => new DirectoryInfo(ConfigurationFolder).GetDirectories().OrderBy(d => d.Name);
        }
    }
}

namespace StdPlatBS100
{
    internal static class Dados
    {
        public static string Pasta(EnumTipoPlataforma tipo, string instancia) =>
            Path.Combine(Environment.GetEnvironmentVariable(tipo == EnumTipoPlataforma.Profissional ? "PERCURSOSGP100" : "PERCURSOSGE100") ?? "", instancia);

        public static DataSet Le(string ficheiro)
        {
            var dados = new DataSet();
            dados.ReadXml(ficheiro);
            return dados;
        }

        public static IEnumerable<DataRow> Linhas(DataSet dados, string tabela) =>
            dados.Tables[tabela]?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>();

        /// <summary>The stored passwords are each character XOR the key.</summary>
        public static string Descripta(string texto, int chave) => new string(texto.Select(c => (char)(c ^ chave)).ToArray());
    }

    public class StdBSConfApl
    {
        public string AbvtApl { get; set; }
        public string NomeAplicacao { get; set; }
        public string Utilizador { get; set; }
        public string PwdUtilizador { get; set; }
        public string Instancia { get; set; }
        public bool AutenticacaoWindows { get; set; }
    }

    /// <summary>The platform is also its own Contexto and Criptografia.</summary>
    public class StdPlatBS
    {
        public bool Inicializada { get; private set; }
        public EnumTipoAmbiente TipoAmbiente { get; private set; }
        public StdBSAdministrador Administrador { get; private set; }
        public StdPlatBS Contexto => this;
        public StdPlatBS Criptografia => this;

        public void AbrePlataforma(EnumTipoPlataforma tipo, StdBSConfApl conf)
        {
            var ficheiro = Path.Combine(Dados.Pasta(tipo, conf.Instancia), "Adm.xml");
            Inicializada = File.Exists(ficheiro);
            if (!Inicializada)
            {
                return;
            }
            var adm = Dados.Le(ficheiro);
            TipoAmbiente = (EnumTipoAmbiente)Enum.Parse(typeof(EnumTipoAmbiente), (string)adm.Tables["Instancia"].Rows[0]["TipoAmbiente"]);
            Administrador = new StdBSAdministrador(adm);
        }

        public string Descripta(string texto, int chave) => Dados.Descripta(texto, chave);
    }

    /// <summary>The administrator is also its MotorAdm, NovoMotorAdm, Empresas and CategoriasEmpresas.</summary>
    public class StdBSAdministrador
    {
        private readonly DataSet adm;

        internal StdBSAdministrador(DataSet adm)
        {
            this.adm = adm;
            Utilizadores = new AdmEngine100.clsUtilizadores(adm);
        }

        public StdBSAdministrador MotorAdm => this;
        public StdBSAdministrador NovoMotorAdm => this;
        public StdBSAdministrador Empresas => this;
        public StdBSAdministrador CategoriasEmpresas => this;
        public AdmEngine100.clsUtilizadores Utilizadores { get; }

        public List<AdmBEEmpresa> ListaEmpresasUtilizador(string utilizador, bool todas) =>
            Lista(e => Dados.Linhas(adm, "Acessos").Any(a => (string)a["Utilizador"] == utilizador && (string)a["Empresa"] == (string)e["Identificador"]));

        public List<AdmBEEmpresa> ListaEmpresasAplicacao(string aplicacao, bool todas) =>
            Lista(e => ((string)e["Aplicacoes"]).Split(' ').Contains(aplicacao));

        private List<AdmBEEmpresa> Lista(Func<DataRow, bool> filtro) =>
            Dados.Linhas(adm, "Empresas").Where(filtro).Select(e => new AdmBEEmpresa
            {
                Identificador = (string)e["Identificador"],
                IDNome = (string)e["IDNome"],
                Categoria = e["Categoria"] as string
            }).ToList();

        public AdmBECategoriaEmpresa Edita(string categoria) =>
            Dados.Linhas(adm, "Categorias").Where(c => (string)c["Categoria"] == categoria)
                .Select(c => new AdmBECategoriaEmpresa { Descricao = (string)c["Descricao"] }).FirstOrDefault();

        public bool UtilizadorAcedeAplicacao(string utilizador, string aplicacao) =>
            Utilizadores.Linha(utilizador) is DataRow u && ((string)u["Aplicacoes"]).Split(' ').Contains(aplicacao);
    }
}

namespace AdmEngine100
{
    public class clsUtilizadores
    {
        public enum EnumLogin { Login_OK, Login_Inativo, Login_PasswordIncorreta, Login_UtilizadorInexistente }

        private readonly DataSet adm;

        internal clsUtilizadores(DataSet adm)
        {
            this.adm = adm;
        }

        internal DataRow Linha(string utilizador) =>
            StdPlatBS100.Dados.Linhas(adm, "Utilizadores").FirstOrDefault(u => (string)u["Utilizador"] == utilizador);

        public EnumLogin Login(string utilizador, string password, bool windows)
        {
            var u = Linha(utilizador);
            if (u == null)
            {
                return EnumLogin.Login_UtilizadorInexistente;
            }
            if ((string)u["Ativo"] != "1")
            {
                return EnumLogin.Login_Inativo;
            }
            return StdPlatBS100.Dados.Descripta((string)u["Password"], 20) == password ? EnumLogin.Login_OK : EnumLogin.Login_PasswordIncorreta;
        }

        /// <summary>The user whose LoginWindows is that account, with its password as stored.</summary>
        public StdBELoginDrarotro DaLoginDrarotro(string loginWindows) =>
            StdPlatBS100.Dados.Linhas(adm, "Utilizadores").Where(u => u["LoginWindows"] as string == loginWindows)
                .Select(u => new StdBELoginDrarotro { Utilizador = (string)u["Utilizador"], Password = (string)u["Password"] }).FirstOrDefault();

        public bool AcedeOperacao(string utilizador, string empresa, string aplicacao, string operacao) =>
            StdPlatBS100.Dados.Linhas(adm, "Acessos").Any(a => (string)a["Utilizador"] == utilizador && (string)a["Empresa"] == empresa
                && a["Aplicacao"] as string == aplicacao && a["Operacao"] as string == operacao);
    }
}

namespace ErpBS100
{
    /// <summary>One open company at a time; the engine is also its own Contexto, and queries go through DSO.</summary>
    public class ErpBS
    {
        private DataSet dados;

        public ErpBS() => DSO = new ErpDSO(this);

        public ErpBS Contexto => this;
        public ErpDSO DSO { get; }
        public string CodEmp { get; private set; }
        public bool EmpresaAberta => dados != null;

        public void AbreEmpresaTrabalho(EnumTipoPlataforma tipo, string empresa, string utilizador, string password, StdBETransaccao transaccao, string instancia, bool exclusiva)
        {
            var ficheiro = Path.Combine(StdPlatBS100.Dados.Pasta(tipo, instancia), empresa + ".xml");
            if (!File.Exists(ficheiro))
            {
                throw new Exception($"A empresa {empresa} não existe na instância {instancia}.");
            }
            dados = StdPlatBS100.Dados.Le(ficheiro);
            CodEmp = empresa;
        }

        public void FechaEmpresaTrabalho()
        {
            dados = null;
        }

        public class ErpDSO
        {
            private readonly ErpBS motor;

            internal ErpDSO(ErpBS motor) => this.motor = motor;

            public DataTable ConsultaDataTable(string sql)
            {
                var tabela = Regex.Matches(sql, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Cast<Match>().Last().Groups[1].Value;
                return motor.dados.Tables[tabela]?.Copy() ?? new DataTable(tabela);
            }
        }
    }
}
