/*
 * Holds one weight reading with its units, its date and an active flag, as a persistent object
 * with a fresh Guid id. Each setter marks the object dirty only when the value differs, so
 * repeating a value leaves the dirty state alone.
 */
using System;
using Elvotra.commons.model;

namespace Elvotra.weight.model
{
	public class WeightImpl : Elvotra.commons.model.PersistentObject,Weight,Persistable,Mutable,Similar
	{
		private double weight;
		private string units;
		/// <summary>
		/// Starts at DateTime's default until setWeightDate gives a date.
		/// </summary>
		private DateTime WeightDate = new DateTime();			
		private bool isActivevalue;
		public WeightImpl() : base()
		{
			setId(new PersistentIdImpl(Guid.NewGuid()));
		}
		public void setWeight(double tgtweight)
		{
			if(this.weight != tgtweight)
			{
				this.weight=tgtweight;
				this.makeDirty();
			}
		}
		public double getWeight()
		{
			return this.weight;
		}
		public void setUnits(string units)
		{
			if(this.units != units)
			{
				this.units=units;
				this.makeDirty();
			}
		}
		public string getUnits()
		{
			return this.units;
		}

		public void setWeightDate(DateTime StartDate)
		{
			if(this.WeightDate != StartDate)
			{
				this.WeightDate=StartDate;
				this.makeDirty();
			}
		}
		public DateTime getWeightDate() 
		{
			return this.WeightDate;
		}
		public void setActive(bool isActivevalue)
		{
			if(this.isActivevalue != isActivevalue)
			{
				this.isActivevalue=isActivevalue;
				this.makeDirty();
			}
		}
		public bool isActive()
		{
			return this.isActivevalue;
		}
	}
}
