/*
 * Connects the application to an installed version 10 ERP and reads HR data from it.
 * GetSupportedProducts finds install folders from environment variables, and GetInstances points
 * assembly resolution and the platform configuration at the chosen folder before listing its
 * instances. ValidateLogin then opens the platform and stores the resolved credentials, which the
 * company-list, permission and sector checks rely on. The query methods go through MotorLE, which
 * keeps one company engine in base.Motor and reopens it only when the requested company changes.
 * ErpInstallPath, the base credentials, Plataforma and Motor are the state these calls share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AdmBE100;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using DRAROTRO.HumanResources.ComunicaSegSocial.Helpers;
using StdBE100;
using StdBE100.StdBETipos;
using StdPlatBS100;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Engines
{
    internal class EngineV10 : EngineBase
    {
        /// <summary>
        /// Application settings (HR application code, user, password, instance, Windows
        /// authentication) built in ValidateLogin and handed to AbrePlataforma.
        /// </summary>
        private StdBSConfApl confApl;

        private StdBETransaccao transaccao;

        /// <summary>
        /// Install folder of the selected product, set by Initialize and GetInstances;
        /// AssemblyResolveHandler and GetValidationVersion look for DLLs here.
        /// </summary>
        public string ErpInstallPath { get; private set; }

        public EngineV10()
        {
        }

        /// <summary>
        /// Runs the query text as given against the company's database, first opening or switching
        /// the engine to that company through MotorLE.
        /// </summary>
        public override DataTable GetData(Company company, string query)
        {
            return this.MotorLE(company.Codigo).DSO.ConsultaDataTable(query);
        }

        /// <summary>
        /// Always returns true once the base has been initialised. It also records the product's
        /// folder so that assembly lookups use this install.
        /// </summary>
        public override bool Initialize(DtoProduct product, string instance)
        {
            base.Initialize(product, instance);
            this.ErpInstallPath = product.Location;
            return true;
        }

        /// <summary>
        /// Returns the shared company engine, opened on the requested company. A still-open engine
        /// for that company is reused as is. If it is open on another company or has been closed,
        /// it is closed and reopened. On first use it is created. For example, with the engine open
        /// on "A", a call for "B" closes "A" and opens "B". Opening uses base.UserName and
        /// base.Password, so ValidateLogin must have run first.
        /// </summary>
        private ErpBS100.ErpBS MotorLE(string empresa)
        {
            if (base.Motor != null)
            {
                // Either condition forces a reopen: a different company code, or a context whose
                // company is no longer open.
                if (base.Motor.Contexto.CodEmp != empresa || !base.Motor.Contexto.EmpresaAberta)
                {
                    base.Motor.FechaEmpresaTrabalho();
                }
                else
                {
                    return base.Motor;
                }
            }
            else
            {
                base.Motor = new ErpBS100.ErpBS();
            }
            // The platform type comes from the product line, so Executive and Professional
            // installs open with their own platform.
            base.Motor.AbreEmpresaTrabalho((EnumTipoPlataforma)Enums.ToIntPlatFormType(base.Product.LinhaProduto), empresa, base.UserName, base.Password, null, base.Instance, true);
            return base.Motor;
        }

        /// <summary>
        /// Handles assemblies the runtime could not find by loading "&lt;name&gt;.dll" straight
        /// from the install folder. For example, a request for "Foo, Version=…, Culture=neutral" is
        /// checked at "&lt;ErpInstallPath&gt;\Foo.dll".
        /// </summary>
        private Assembly AssemblyResolveHandler(object sender, ResolveEventArgs args)
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);
            string path = Path.Combine(this.ErpInstallPath, string.Concat(assemblyName.Name, ".dll"));
            Trace.TraceInformation(string.Concat("Attempting to load ", assemblyName, " from  ", this.ErpInstallPath, "..."));
            if (File.Exists(path))
            {
                return Assembly.LoadFrom(path);
            }
            // A satellite assembly is looked for in the parent-culture folder, for example "pt"
            // for "pt-PT", or in the culture's own folder when its parent is the invariant culture
            // (a neutral culture such as "pt"). Returning null lets the normal load failure happen.
            if (!string.IsNullOrWhiteSpace(assemblyName.CultureName))
            {
                path = Path.Combine(this.ErpInstallPath, string.IsNullOrEmpty(assemblyName.CultureInfo.Parent.Name) ? assemblyName.CultureInfo.Name : assemblyName.CultureInfo.Parent.Name, string.Concat(assemblyName.Name, ".dll"));
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
                Trace.TraceWarning(string.Concat("Could not find assembly ", assemblyName, "."));
            }
            else
            {
                Trace.TraceWarning(string.Concat("Could not find assembly ", assemblyName, "."));
            }
            return null;
        }

        /// <summary>
        /// Returns one entry per install folder named by the two environment variables, but only if
        /// that folder exists. The list may hold both products, one, or none. Each entry points
        /// back to this engine through Engine.
        /// </summary>
        public override List<DtoProduct> GetSupportedProducts()
        {
            List<DtoProduct> dtoProducts = new List<DtoProduct>();
            string environmentVariable = Environment.GetEnvironmentVariable("PERCURSOSGE100");
            if (!string.IsNullOrWhiteSpace(environmentVariable) && Directory.Exists(environmentVariable))
            {
                dtoProducts.Add(new DtoProduct()
                {
                    Linha = "10.1",
                    Versao = 101,
                    DescricaoVersao = "Drarotro Executive 10.10",
                    LinhaProduto = Enums.LinhaProdutos.lpEmpresarial,
                    Engine = this,
                    Location = environmentVariable
                });
            }
            environmentVariable = Environment.GetEnvironmentVariable("PERCURSOSGP100");
            if (!string.IsNullOrWhiteSpace(environmentVariable) && Directory.Exists(environmentVariable))
            {
                dtoProducts.Add(new DtoProduct()
                {
                    Linha = "10.1",
                    Versao = 101,
                    DescricaoVersao = "Drarotro Professional 10.10",
                    LinhaProduto = Enums.LinhaProdutos.lpProfissional,
                    Engine = this,
                    Location = environmentVariable
                });
            }
            return dtoProducts;
        }

        public override string[] GetInstances(DtoProduct product)
        {
            this.ErpInstallPath = product.Location;
            // From here on, assemblies the runtime cannot find are looked for in the ERP install
            // folder. This must happen before the Drarotro platform types below are first
            // touched.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(this.AssemblyResolveHandler);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(this.AssemblyResolveHandler);
            return this.GetInstancesInternal(product);
        }

        /// <summary>
        /// Points the platform configuration at the install folder before reading it, then returns
        /// the instance names for the matching platform type. Product lines other than Professional
        /// and Executive give null.
        /// </summary>
        private string[] GetInstancesInternal(DtoProduct product)
        {
            Drarotro.Platform.Runtime.RuntimeConfiguration.ConfigurationFolder = product.Location;
            if (product.LinhaProduto == Enums.LinhaProdutos.lpProfissional)
            {
                return (
                    from l in Drarotro.Platform.Runtime.RuntimeConfiguration.Platform(Drarotro.Platform.Runtime.RuntimeConfiguration.EnumPlatformType.Professional).Instances
                    select l.Name).ToArray();
            }
            if (product.LinhaProduto == Enums.LinhaProdutos.lpEmpresarial)
            {
                return (
                    from l in Drarotro.Platform.Runtime.RuntimeConfiguration.Platform(Drarotro.Platform.Runtime.RuntimeConfiguration.EnumPlatformType.Executive).Instances
                    select l.Name).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Creates new platform objects on every call and opens the platform for the HR
        /// application. It then logs the user in and returns the credentials that were really used.
        /// Every failure is traced and then thrown to the caller.
        /// </summary>
        public override ErpUser ValidateLogin(string user, string pwd, bool WinAuth)
        {
            base.UserName = user;
            base.Password = pwd;
            this.Plataforma = new StdPlatBS();
            this.transaccao = new StdBETransaccao();
            this.confApl = new StdBSConfApl()
            {
                AbvtApl = "RHP",
                NomeAplicacao = "Recursos Humanos",
                Utilizador = user,
                PwdUtilizador = pwd,
                Instancia = base.Instance,
                AutenticacaoWindows = WinAuth
            };
            try
            {
                Trace.TraceInformation("A aceder à plataforma...");
                this.Plataforma.AbrePlataforma((EnumTipoPlataforma)Enums.ToIntPlatFormType(base.Product.LinhaProduto), this.confApl);
                // AbrePlataforma can return without initialising. The check turns that into an
                // exception before any use of Contexto or Administrador.
                if (!this.Plataforma.Inicializada)
                {
                    throw new Exception("Plataforma não inicializada.");
                }
                Trace.TraceInformation("Tipo de Ambiente = {0}", this.Plataforma.Contexto.TipoAmbiente);
                Trace.TraceInformation("Plataforma OK.");
                Trace.TraceInformation("Verificação de utilizador.");
                if (WinAuth)
                {
                    // With Windows authentication the DRAROTRO login linked to the Windows user
                    // is used. Its stored password is decrypted, so the platform login below
                    // always receives a DRAROTRO user and password.
                    StdBELoginDrarotro stdBELoginDrarotro = this.Plataforma.Administrador.NovoMotorAdm.Utilizadores.DaLoginDrarotro(user);
                    if (stdBELoginDrarotro == null)
                    {
                        throw new Exception("Não existe utilizador DRAROTRO associado ao utilizador atual.");
                    }
                    user = stdBELoginDrarotro.Utilizador;
                    pwd = this.Plataforma.Criptografia.Descripta(stdBELoginDrarotro.Password, 20);
                }
                // Results other than the three handled below fall through to the "user does not
                // exist" exception.
                switch (this.Plataforma.Administrador.MotorAdm.Utilizadores.Login(user, pwd, false))
                {
                    case AdmEngine100.clsUtilizadores.EnumLogin.Login_OK:
                        {
                            // The resolved DRAROTRO credentials replace the ones passed in.
                            // MotorLE later opens companies with these.
                            base.UserName = user;
                            base.Password = pwd;
                            return new ErpUser()
                            {
                                Login = user,
                                Pwd = pwd
                            };
                        }
                    case AdmEngine100.clsUtilizadores.EnumLogin.Login_Inativo:
                        {
                            throw new Exception("Utilizador desativado.");
                        }
                    case AdmEngine100.clsUtilizadores.EnumLogin.Login_PasswordIncorreta:
                        {
                            throw new Exception("Password inválida.");
                        }
                }
                throw new Exception("Utilizador inexistente.");
            }
            catch (Exception exception)
            {
                Trace.TraceError(string.Concat("Erro ao ligar ao ERP DRAROTRO: ", exception.Message));
                throw exception;
            }
        }

        /// <summary>
        /// Lists the companies the user can open that also have the "RHP" application. Progress is
        /// reported at 0, 20 and 30, then at 30 + read*70/count. With four companies this gives 47,
        /// 65, 82 and 100, using integer division. With no companies the loop never runs, so there
        /// is no division by zero. A cancellation returns the companies gathered so far rather than
        /// throwing.
        /// </summary>
        public override IEnumerable<Company> GetCompanies(ProgressChangedEventHandler progress, CancelEventArgs cancelArgs)
        {
            // Maps a category code to its description, so each category is looked up only once per
            // call.
            Dictionary<string, string> categoryDescriptions = new Dictionary<string, string>();
            List<Company> companies = new List<Company>();
            try
            {
                progress(this, new ProgressChangedEventArgs(0, "A enumerar empresas do utilizador."));
                IEnumerable<AdmBEEmpresa> userCompanies = from AdmBEEmpresa i in this.Plataforma.Administrador.NovoMotorAdm.Empresas.ListaEmpresasUtilizador(base.UserName, false) select i;
                if (cancelArgs.Cancel)
                {
                    throw new OperationCanceledException();
                }
                progress(this, new ProgressChangedEventArgs(20, "A enumerar empresas com módulo de Contabilidade."));
                IEnumerable<AdmBEEmpresa> rhpCompanies = from AdmBEEmpresa i in this.Plataforma.Administrador.NovoMotorAdm.Empresas.ListaEmpresasAplicacao("RHP", false) select i;
                progress(this, new ProgressChangedEventArgs(30, "A construir lista de empresas."));
                if (cancelArgs.Cancel)
                {
                    throw new OperationCanceledException();
                }
                int count = userCompanies.Count();
                int read = 0;
                foreach (AdmBEEmpresa admBEEmpresa in userCompanies)
                {
                    // Any scans the whole RHP list for each user company, matching on
                    // Identificador.
                    if (rhpCompanies.Any(i => i.Identificador == admBEEmpresa.Identificador))
                    {
                        string categoryDescription = string.Empty;
                        // A blank category keeps an empty description with no lookup. A cached
                        // category has its description filled in by TryGetValue.
                        if (!string.IsNullOrWhiteSpace(admBEEmpresa.Categoria) && !categoryDescriptions.TryGetValue(admBEEmpresa.Categoria, out categoryDescription))
                        {
                            AdmBECategoriaEmpresa category = this.Plataforma.Administrador.NovoMotorAdm.CategoriasEmpresas.Edita(admBEEmpresa.Categoria);
                            // A category that Edita does not find is cached as an empty
                            // description, so it is not asked for again.
                            categoryDescription = category?.Descricao ?? string.Empty;
                            categoryDescriptions.Add(admBEEmpresa.Categoria, categoryDescription);
                        }
                        companies.Add(new Company()
                        {
                            Codigo = admBEEmpresa.Identificador,
                            Descricao = admBEEmpresa.IDNome,
                            Categoria = categoryDescription
                        });
                    }
                    read++;
                    progress(this, new ProgressChangedEventArgs(30 + (read * 70 / count), "A construir lista de empresas."));
                    if (cancelArgs.Cancel)
                    {
                        throw new OperationCanceledException();
                    }
                }
                return companies;
            }
            catch (OperationCanceledException)
            {
                return companies;
            }
            catch (Exception exception)
            {
                Trace.TraceError(string.Concat("Erro ao carregar empresas: ", exception.Message));
                throw exception;
            }
        }

        /// <summary>
        /// True only for the two public-sector environment types of the open platform. This needs
        /// ValidateLogin to have set Plataforma.
        /// </summary>
        public override bool IsPublicSector()
        {
            if (this.Plataforma.Contexto.TipoAmbiente == EnumTipoAmbiente.PRI_MotorAdmEmpresaSETAP || this.Plataforma.Contexto.TipoAmbiente == EnumTipoAmbiente.PRI_MotorAdmEmpresaSETP)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the file version of RhpBS100.dll in the install folder, and the base version when
        /// that file is missing. The Version constructor throws if FileVersion is null or not in
        /// dotted numeric form.
        /// </summary>
        public override Version GetValidationVersion()
        {
            string path = Path.Combine(this.ErpInstallPath, "RhpBS100.dll");
            if (File.Exists(path))
            {
                return new Version(FileVersionInfo.GetVersionInfo(path).FileVersion);
            }
            return base.GetValidationVersion();
        }

        /// <summary>
        /// Reads the first row of the database's Versao table and compares it as an invariant
        /// decimal. No rows, or text that will not parse, ends in the exception below.
        /// </summary>
        public override bool IsVersionValid(string company)
        {
            DataTable dataTable = this.MotorLE(company).DSO.ConsultaDataTable("select Versao from Versao");
            if (dataTable.Rows.Count > 0)
            {
                string versionText = EngineBase.SafeType<string>(dataTable.Rows[0]["Versao"]);
                // Strips the "PS." prefix, so "PS.7.82" is compared as 7.82.
                if (versionText.StartsWith("PS."))
                {
                    versionText = versionText.Remove(0, 3);
                }
                // AllowDecimalPoint permits no sign, thousands separator or surrounding spaces. A
                // value such as "7.82.1" fails to parse and leads to the exception.
                if (decimal.TryParse(versionText, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out decimal version))
                {
                    // Only versions strictly above 7.8108 pass. For example, "PS.7.8108" and "7.81"
                    // are rejected and "7.82" is accepted.
                    return version > 7.8108m;
                }
            }
            throw new Exception("Não foi possivel validar a versão da base de dados.");
        }

        /// <summary>
        /// Always Portugal, whatever the product or company.
        /// </summary>
        public override string GetCountryKey()
        {
            return "PT";
        }

        /// <summary>
        /// Both checks must pass: access to the "RHP" application, and the
        /// "TabFuncionariosModificar" operation in the given company.
        /// </summary>
        public override bool UserHasRequiredPermissions(string user, string empresa)
        {
            if (!this.Plataforma.Administrador.UtilizadorAcedeAplicacao(user, "RHP"))
            {
                return false;
            }
            if (!this.Plataforma.Administrador.NovoMotorAdm.Utilizadores.AcedeOperacao(user, empresa, "RHP", "TabFuncionariosModificar"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the employees still due a communication at the reference date. These are employees
        /// whose situation type is 0 and whose social security scheme has DispComPltBASE set. They
        /// must also have been admitted before the date, with any last communication or last
        /// alteration communication dated before it. PrestacaoTrabalho comes from the latest
        /// schedule starting on or before the date: regime 2 gives "Parcial", any other regime
        /// gives "Completo", and "Completo" is also used when there is no schedule. DataFimContrato
        /// is returned only for the listed contract modality codes.
        /// </summary>
        public override IEnumerable<Employee> GetEmployees(Company company, DateTime periodoReferencia)
        {
            string sql = @"
             SELECT DISTINCT F.Codigo [Funcionario]
	            , F.Nome
	            , F.NumBeneficiario
	            , F.DataNascimento
	            , M.Descricao ModalidadeContrato
	            , [PrestacaoTrabalho] = Isnull((SELECT	TOP 1 CASE rdt.RegimeDuracao when 2 then 'Parcial' else 'Completo' END
                                            FROM	FuncHorarios fc
	                                                inner join HorariosTrabalho ht on ht.Horario = fc.Horario
		                                            inner join RegimesDuracaoTrab rdt on rdt.RegimeDTrab = ht.RegimeDTrab
                                            WHERE	fc.DataInicio <= '{0}'
		                                            and fc.Funcionario = f.Codigo
                                            ORDER BY fc.DataInicio Desc
                                        ), 'Completo')
	            , F.DataAdmissao
	            , CASE WHEN M.Codigo IN ('E', 'EA', 'EB', 'F', 'FA', 'FB', 'I', 'N', 'O') THEN F.DataFimContrato ELSE NULL END [DataFimContrato]
	            , P.Descricao [Profissao]
	            , F.VencimentoMensal
	            , F.DiuturnidadeMensal
	            , MA.Descricao [MotivoContrato]
	            , FS.NumBeneficiario [NISSTrabalhadorSubstituir]
                FROM Funcionarios F
			            LEFT JOIN RHP_ModalidadeContrato M ON M.Codigo = F.ModContratoCom
			            LEFT JOIN MotivosAdmissao MA ON MA.Motivo = F.MotivoAdmissao
			            LEFT JOIN Profissoes P ON P.Profissao = F.Profissao
			            LEFT JOIN RegimesDuracaoTrab RDT ON RDT.RegimeDTrab = F.RegimeTrab
			            INNER JOIN Situacoes S ON S.Situacao = F.Situacao 
			            INNER JOIN SegSocial SS ON SS.SegSocial = F.CodSegSocial
			            LEFT JOIN Funcionarios FS ON FS.Codigo = F.FuncSubstituido
                WHERE S.Tipo = 0 AND SS.DispComPltBASE = 1 
					AND F.DataAdmissao < '{0}' AND (F.DataUltComunicacaoAlt IS NULL OR F.DataUltComunicacaoAlt < '{0}')
                    AND (F.DataComunicacao IS NULL OR F.DataComunicacao < '{0}')
                ORDER  BY F.Codigo
                ";

            // Opens or switches the shared engine to this company before the query runs.
            MotorLE(company.Codigo);
            // Each of the four "{0}" placeholders gets the date part only, formatted as
            // yyyy-MM-dd. The time of day is dropped, so the comparisons work on whole days.
            sql = String.Format(sql, periodoReferencia.Date.ToString("yyyy-MM-dd"));

            // ToList runs the mapping straight away and returns a finished list.
            return GetData<Employee>(company, sql).ToList();
        }
    }
}
