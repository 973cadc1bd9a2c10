/*
 * Tests for the MaxLength and Uri validation attributes and for Employee's change notification.
 */
using System.Collections.Generic;
using DRAROTRO.HumanResources.ComunicaSegSocial.Entities;
using Xunit;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Tests
{
    public class EntitiesTests
    {
        [Fact]
        public void MaxLengthMeasuresTextAndOtherValues()
        {
            var attribute = new MaxLengthAttribute(4);
            // Null passes both attributes; only a present value is checked.
            Assert.True(attribute.IsValid(null));
            Assert.True(attribute.IsValid("abcd"));
            Assert.False(attribute.IsValid("abcde"));
            // The number 12345 fails the limit of 4, as its five digits exceed it.
            Assert.False(attribute.IsValid(12345));
            Assert.Equal("O campo Nome só deverá ter no máximo 4 caracteres.", attribute.FormatErrorMessage("Nome"));
            // A set ErrorMessage replaces the default Portuguese message, and the field name is
            // then ignored.
            Assert.Equal("Longo.", new MaxLengthAttribute(4) { ErrorMessage = "Longo." }.FormatErrorMessage("Nome"));
        }

        [Fact]
        public void UriTakesOnlyAbsoluteUrls()
        {
            var attribute = new UriAttributeAttribute();
            Assert.True(attribute.IsValid(null));
            Assert.True(attribute.IsValid("https://exemplo.pt/servico"));
            // Text without a scheme is not an absolute URL and fails.
            Assert.False(attribute.IsValid("exemplo.pt/servico"));
            // A value that is not a string fails.
            Assert.False(attribute.IsValid(42));
            Assert.Equal("O campo Site não é um URL válido.", attribute.FormatErrorMessage("Site"));
            Assert.Equal("Mau.", new UriAttributeAttribute { ErrorMessage = "Mau." }.FormatErrorMessage("Site"));
        }

        [Fact]
        public void SelectedRaisesPropertyChanged()
        {
            var employee = new Employee();
            var changed = new List<string>();
            employee.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Setting Selected raises exactly one PropertyChanged named "Selected".
            employee.Selected = false;
            Assert.Equal(new[] { "Selected" }, changed);
        }
    }
}
