using System;
using Elvotra.commons.model;

namespace Elvotra.reffood.model
{
    /// <summary>
    /// A food of the reference catalogue, or one the user created (group 3600).
    /// </summary>
    public interface RefFood : Persistable
    {
        String foodnumber { get; set; }
        String description { get; set; }
        Double calories { get; set; }
        Double amount { get; set; }
        String amountDescription { get; set; }
        Double gramweight { get; set; }
        Double totalservingcalories { get; }
        String category { get; set; }
        PersistentList Nutrients { get; set; }
        PersistentList AllNutrients { get; }
    }
}
