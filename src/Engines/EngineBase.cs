/*
 * Base class for the engines that reach the ERP. It keeps the chosen product, instance and
 * credentials, plus the open platform and company engine. Derived engines supply the product and
 * instance lists, login, companies, employees and raw queries. GetData<T> builds typed objects
 * from the rows that the abstract GetData returns. Initialize must run before an engine uses
 * Product or Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using DRAROTRO.HumanResources.ComunicaSegSocial.Helpers;
using StdPlatBS100;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Engines
{
    /// <summary>
    /// Base of the ERP engines: keeps the chosen product, instance and credentials, and the open
    /// platform and company engine.
    /// </summary>
    internal abstract class EngineBase
    {
        /// <summary>
        /// Product and Instance can only be set through Initialize.
        /// </summary>
        public DtoProduct Product { get; private set; }
        public string Instance { get; private set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public ErpBS100.ErpBS Motor { get; set; }
        public StdPlatBS Plataforma { get; set; }

        public virtual bool Initialize(DtoProduct product, string instance)
        {
            this.Product = product;
            this.Instance = instance;
            return true;
        }

        public abstract List<DtoProduct> GetSupportedProducts();

        public abstract string[] GetInstances(DtoProduct product);

        public abstract ErpUser ValidateLogin(string user, string pwd, bool WinAuth);

        public abstract IEnumerable<Company> GetCompanies(ProgressChangedEventHandler progress, CancelEventArgs cancelArgs);

        public abstract bool IsPublicSector();

        /// <summary>
        /// Without an override this returns version 0.0, which the tests expect when no HR library
        /// is found.
        /// </summary>
        public virtual Version GetValidationVersion()
        {
            return new Version();
        }

        public abstract bool IsVersionValid(string company);

        public abstract string GetCountryKey();

        public abstract bool UserHasRequiredPermissions(string user, string empresa);

        public abstract IEnumerable<Employee> GetEmployees(Company company, DateTime periodoReferencia);

        public abstract DataTable GetData(Company company, string query);

        /// <summary>
        /// Null or DBNull gives default(T), which is null for reference types and 0 for int. Any
        /// other value is cast directly, so the boxed type must match T exactly: a boxed int cast
        /// to long throws InvalidCastException.
        /// </summary>
        public static T SafeType<T>(object value)
        {
            return value == null || value is DBNull ? default(T) : (T)value;
        }

        /// <summary>
        /// One T per row: each column goes into the property of the same name, converted to its
        /// type; a NULL gives null or the type's default.
        /// </summary>
        public IEnumerable<T> GetData<T>(Company company, string query) where T : new()
        {
            var items = new List<T>();
            foreach (DataRow row in this.GetData(company, query).Rows)
            {
                var item = new T();
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Every column needs a public property with exactly that name, because this
                    // lookup is case-sensitive and returns null when nothing matches.
                    var property = typeof(T).GetProperty(column.ColumnName);
                    // ChangeType cannot target Nullable<T>, so a DateTime? property converts to
                    // DateTime. A decimal? property turns a stored 25.75 into 25.75m.
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    // The invariant culture makes text such as "25.75" convert the same way
                    // whatever the machine's regional settings are.
                    property.SetValue(item, row.IsNull(column) ? null : Convert.ChangeType(row[column], type, CultureInfo.InvariantCulture));
                }
                items.Add(item);
            }
            return items;
        }
    }
}
