/*
 * Keeps one shared registry that maps each broker's type key to the broker. The private
 * constructor registers a fixed set of brokers and gives each a back-reference to this registry,
 * and get looks brokers up by that key.
 */
namespace Elvotra.business.util
{
    using System;
    using System.Collections.Generic;
    using Elvotra.commons.broker;
    using Elvotra.business.person.db;
    using Elvotra.commons.code.cache;
    using Elvotra.business.code.db;
    using Elvotra.business.goals.db;
    using Elvotra.business.height.db;
    using Elvotra.business.weight.db;
    using Elvotra.business.day.db;
    using Elvotra.business.food.db;
    using Elvotra.business.id.db;
    using Elvotra.business.meal.db;
    using Elvotra.business.reffood.db;
    

    public class BrokerRegistryImpl : BrokerRegistry
    {
        /// <summary>
        /// This is the only instance; because the constructor is private, getInstance is the one
        /// way to reach it.
        /// </summary>
        private static BrokerRegistry instance = new BrokerRegistryImpl();
        
        private Dictionary<string, Broker> brokers;
        
        private BrokerRegistryImpl()
        {
            this.brokers = new Dictionary<string, Broker>();
            this.register(new PersonDB());
            this.register(new GenderDB());
            this.register(new GoalDB());
            this.register(new HeightDB());
            this.register(new WeightDB());
            this.register(new DayDB());
            this.register(new MealDB());
            this.register(new MealTypeDB());
            this.register(new IDTypeDB());
            this.register(new FoodGroupDB());
            this.register(new RefFoodDB());
            this.register(new FoodDB());
            this.register(new NutrientDB());
            this.register(new UserIDDB());
        }
        
        private void register(BrokerImpl broker)
        {
            broker.setRegistry(this);
            // Dictionary.Add throws if two brokers report the same getType() value, so every
            // registered broker needs a distinct key.
            this.brokers.Add(broker.getType(), broker);
        }
        
        public static BrokerRegistry getInstance()
        {
            return instance;
        }
        
        public Broker get(string name)
        {
            Broker broker;
            // An unknown name and a stored null both end in the same exception naming the broker,
            // so callers never get null back.
            if ((!this.brokers.TryGetValue(name, out broker) || (broker == null)))
            {
                throw new System.Exception(("Broker not registered: " + name));
            }
            return broker;
        }
    }
}
