using System;
using Elvotra.commons.model;

namespace Elvotra.weight.model
{
	/// <summary>
	/// One weight reading of a person; the active one is the current weight.
	/// </summary>
	public interface Weight : Persistable
	{
		double getWeight();
		void setWeight(double weight);
		string getUnits();
		void setUnits(string units);
		DateTime getWeightDate();
		void setWeightDate(DateTime weightDate);
		bool isActive();
		void setActive(bool isActive);
	}
}
