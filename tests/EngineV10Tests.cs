/*
 * xUnit tests of the engine after signing in through Sample.SignedIn. They check the company list
 * and its progress and cancellation, permissions, public-sector detection, the validation version,
 * the database version check, employee loading and the country key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DRAROTRO.HumanResources.ComunicaSegSocial.Helpers;
using Xunit;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Tests
{
    /// <summary>The engine's calls after sign-in, on the sample's Executive DEFAULT instance.</summary>
    public class EngineV10Tests
    {
        [Fact]
        public void CompaniesAreTheUsersWithRhpAndTheirCategory()
        {
            var engine = Sample.SignedIn().Engine;
            var progress = new List<int>();
            // Every progress report is recorded so the exact sequence can be checked.
            var companies = engine.GetCompanies((s, e) => progress.Add(e.ProgressPercentage), new CancelEventArgs()).ToList();

            Assert.Equal(new[] { "DEMO", "TESTE", "NOVA" }, companies.Select(c => c.Codigo));
            // A company with no category comes back with an empty string, not null.
            Assert.Equal(new[] { "Pequena e Média Empresa", "Pequena e Média Empresa", "" }, companies.Select(c => c.Categoria));
            // The exact sequence of reports is asserted, so any change to the reporting steps
            // changes this list.
            Assert.Equal(new[] { 0, 20, 30, 47, 65, 82, 100 }, progress);
        }

        [Fact]
        public void CancelGivesTheCompaniesBuiltSoFar()
        {
            var engine = Sample.SignedIn().Engine;
            var cancel = new CancelEventArgs();
            // Setting Cancel at the 82 report stops the listing. Only the two companies built
            // before it are returned, so the flag has to be checked after each report.
            var companies = engine.GetCompanies((s, e) => cancel.Cancel = e.ProgressPercentage == 82, cancel);
            Assert.Equal(new[] { "DEMO", "TESTE" }, companies.Select(c => c.Codigo));
        }

        [Fact]
        public void PermissionsNeedRhpAndTheOperation()
        {
            var engine = Sample.SignedIn().Engine;
            Assert.True(engine.UserHasRequiredPermissions("demo", "DEMO"));
            // demo has access to DEMO but not to TESTE, and contab lacks access even on DEMO.
            Assert.False(engine.UserHasRequiredPermissions("demo", "TESTE"));
            Assert.False(engine.UserHasRequiredPermissions("contab", "DEMO"));
        }

        [Theory]
        [InlineData(0, "DEFAULT", false)]
        [InlineData(0, "SETAP", true)]
        [InlineData(1, "DEFAULT", true)]
        public void PublicSectorIsSetapOrSetp(int product, string instance, bool expected)
        {
            // The Executive line (0) is public sector only on the SETAP instance, while the
            // Professional line (1) reports public sector on DEFAULT too.
            Assert.Equal(expected, Sample.SignedIn(product, instance).Engine.IsPublicSector());
        }

        [Fact]
        public void ValidationVersionComesFromTheHrDll()
        {
            var engine = Sample.SignedIn().Engine;
            Assert.Equal(new Version(), engine.GetValidationVersion());

            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.Copy(typeof(StdPlatBS100.StdPlatBS).Assembly.Location, Path.Combine(folder, "RhpBS100.dll"));
            engine.Initialize(new DtoProduct { Location = folder }, "DEFAULT");
            Assert.Equal(new Version(1, 0, 0, 0), engine.GetValidationVersion());
        }

        [Fact]
        public void VersionMustBeAbove78108()
        {
            var engine = Sample.SignedIn().Engine;
            Assert.True(engine.IsVersionValid("DEMO"));
            Assert.False(engine.IsVersionValid("TESTE"));
            // A failed check still leaves TESTE open as the current company.
            Assert.Equal("TESTE", engine.Motor.Contexto.CodEmp);
            // A company that cannot be checked throws instead of returning false.
            Assert.Equal("Não foi possivel validar a versão da base de dados.", Assert.Throws<Exception>(() => engine.IsVersionValid("CONT")).Message);
        }

        [Fact]
        public void EmployeesFromTheCompanyData()
        {
            var engine = Sample.SignedIn().Engine;
            var employees = engine.GetEmployees(new Company { Codigo = "DEMO" }, new DateTime(2022, 4, 1)).ToList();

            Assert.Equal(new[] { "001", "002", "003" }, employees.Select(e => e.Funcionario));
            Assert.All(employees, e => Assert.True(e.Selected));
            // A NULL date column becomes null through GetData<T>.
            Assert.Null(employees[1].DataNascimento);
            Assert.Equal(new DateTime(2022, 9, 14), employees[1].DataFimContrato);
            Assert.Equal(25.75m, employees[1].DiuturnidadeMensal);
            Assert.Equal(1250.50m, employees[0].VencimentoMensal);
            Assert.Null(employees[0].NISSTrabalhadorSubstituir);
        }

        [Fact]
        public void CountryIsPortugal()
        {
            Assert.Equal("PT", Sample.SignedIn().Engine.GetCountryKey());
        }
    }
}
