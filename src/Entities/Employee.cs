/*
 * An employee row for binding, in which only Selected raises change notices. The file also holds
 * two validation attributes: one limits text length and the other requires an absolute URI. The
 * display names and ReadOnly marks leave Selected as the only property open to editing where a
 * view honours them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    [Serializable]
    public class Employee : INotifyPropertyChanged, ISelectable
    {
        #region Declarations
        /// <summary>
        /// Every new employee starts selected.
        /// </summary>
        private bool _selecionado = true;
        #endregion

        public Employee()
        {}

        [DisplayName(@"Selecionado")]
        public bool Selected
        {
            get => _selecionado;
            set
            {
                _selecionado = value;
                // Only Selected raises PropertyChanged, so a bound view is not told about changes
                // to any other property.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }


        [DisplayName(@"Código")]
        [ReadOnly(true)]
        public string Funcionario { get; set; }

        [DisplayName(@"Nome")]
        [ReadOnly(true)]
        public string Nome { get; set; }

        [DisplayName(@"NISS")]
        [ReadOnly(true)]
        public string NumBeneficiario { get; set; }

        [DisplayName(@"Dt.Nascimento")]
        [ReadOnly(true)]
        public DateTime? DataNascimento { get; set; }

        [DisplayName(@"Modalidade Contrato")]
        [ReadOnly(true)]
        public string ModalidadeContrato { get; set; }

        [DisplayName(@"Prestação Trabalho")]
        [ReadOnly(true)]
        public string PrestacaoTrabalho { get; set; }

        /// <summary>
        /// DataAdmissao is a non-nullable DateTime, unlike the other dates, so an unset value reads
        /// as DateTime.MinValue.
        /// </summary>
        [DisplayName(@"Data Admissão")]
        [ReadOnly(true)]
        public DateTime DataAdmissao { get; set; }

        [DisplayName(@"Data Fim Contrato")]
        [ReadOnly(true)]
        public DateTime? DataFimContrato { get; set; }

        [DisplayName(@"Profissão")]
        [ReadOnly(true)]
        public string Profissao { get; set; }

        [DisplayName(@"Vencimento")]
        [ReadOnly(true)]
        public decimal VencimentoMensal { get; set; }

        [DisplayName(@"Diuturnidades")]
        [ReadOnly(true)]
        public decimal DiuturnidadeMensal { get; set; }

        [DisplayName(@"Motivo Contrato")]
        [ReadOnly(true)]
        public string MotivoContrato { get; set; }

        [DisplayName(@"Trab. Substituído")]
        [ReadOnly(true)]
        public string NISSTrabalhadorSubstituir { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    [AttributeUsage(
                AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property,
                AllowMultiple = false)]
    public class MaxLengthAttribute : ValidationAttribute
    {
        

        public int Length { get; set; }

        public MaxLengthAttribute(int length)
        {
            this.Length = length;
        }

        /// <summary>
        /// With this constructor Length stays 0, so only null and values whose text is empty pass
        /// IsValid.
        /// </summary>
        public MaxLengthAttribute()
        {
            
        }
        

        /// <summary>
        /// A non-blank ErrorMessage takes precedence. Otherwise the message names the field and
        /// Length.
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            if (!string.IsNullOrWhiteSpace(this.ErrorMessage))
            {
                return ErrorMessage;
            }
            return string.Format(@"O campo {0} só deverá ter no máximo {1} caracteres.", name, this.Length);
        }


        /// <summary>
        /// Null counts as valid. Strings are measured directly and other values by their
        /// Convert.ToString text, so the integer 12345 has length 5 and fails when Length is 4.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }

            if (value is string stringValue)
            {
                return stringValue.Length <= this.Length;
            }

            var val = Convert.ToString(value);
            return val.Length <= Length;
        }
    }

    [AttributeUsage(
    AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property,
    AllowMultiple = false)]
    public class UriAttributeAttribute : ValidationAttribute
    {
        public UriAttributeAttribute()
        {
        }


        public override string FormatErrorMessage(string name)
        {
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return ErrorMessage;
            }
            return string.Format(@"O campo {0} não é um URL válido.", name);
        }


        /// <summary>
        /// Null is valid. A string passes only when it parses as an absolute URI, so a relative
        /// path such as "folder/page" fails, and any non-string value fails.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }

            if (value is string stringValue)
            {
                if (Uri.TryCreate(stringValue, UriKind.Absolute, out _))
                {
                    return true;
                }
                return false;
            }

            return false;
        }
    }
}
