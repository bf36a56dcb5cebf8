/*
 * Broker for nutrients offering a DataLoader either by persistent id or by a food number string.
 */
using System;
using System.Data.SqlServerCe;
using Elvotra.commons.broker;
using Elvotra.commons.model;

namespace Elvotra.business.reffood.db
{
    public interface NutrientBroker : Broker
    {

        DataLoader getNutrientLoader(PersistentId id);
        DataLoader getNutrientLoader(String foodno);

    }
}
