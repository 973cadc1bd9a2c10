/*
 * Takes text messages to be logged through a single Log method.
 */
namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    public interface ILogger
    {
        void Log(string message);
    }
}
