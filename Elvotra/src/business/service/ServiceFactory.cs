/*
 * Single access point for the application's services, with a getter each for the person, code,
 * implementation and food services.
 */
using Elvotra.business.code.service;
using Elvotra.commons.code.cache;
using Elvotra.commons.database;
using Elvotra.business.util;
using Elvotra.business.person.service;
using Elvotra.business.reffood.service;

namespace Elvotra.business.service
{
    public interface ServiceFactory
    {
        PersonService getPersonService();
        CodeService getCodeService();
        ImplementationService getImplementationService();

        FoodService getFoodService();
    }

}
