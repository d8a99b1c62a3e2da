/*
 * Declares ServiceGameListCountryExpander with only an empty parameterless constructor.
 */
namespace TalvaLor.Services
{
    public class ServiceGameListCountryExpander
    {
        public ServiceGameListCountryExpander() { }



    }
}
