/*
 * Handed to pages through PageBase so that they can ask to move to the next or the previous step.
 */
namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    interface INavigator
    {
        void GoNext();
        void GoBack();
    }
}
