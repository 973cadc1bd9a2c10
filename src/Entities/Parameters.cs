/*
 * Settings gathered by the pages: the chosen company, product and instance, the login details, and
 * a reference date that the constructor sets to a fixed value. The product and instance boxes show
 * on Installation only while ShowTypeAndInstance is true, which is its default.
 */
using System;
using DRAROTRO.HumanResources.ComunicaSegSocial.Helpers;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    class Parameters
    {
        #region Declarations
        public Company SelectedCompany;
        #endregion
        public Parameters()
        {
            this.DateRef = new DateTime(2022, 4, 1);
        }

        public bool ShowTypeAndInstance { get; set; }=true;

        public DtoProduct SelectedProduct { get; set; }
        public string SelectedInstance { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public DateTime DateRef { get; set; }
        public string PasswordPlatBaseSS { get; set; }


    }


}
