/*
 * Marks items that carry a settable Selected flag, as Employee does.
 */
namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    public interface ISelectable
    {
        bool Selected { get; set; }
    }
}
