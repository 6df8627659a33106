/*
 * Holds three per-phase float readings and compares them value by value, with a null argument
 * counting as unequal.
 */
using System;

namespace SelvaVio.Records.Jupiter
{
    public class SEPhaseData
    {
		private float _phase1;

		public float Phase_1
		{
			get { return _phase1; }
			set { _phase1 = value; }
		}
		private float _phase2;

		public float Phase_2
		{
			get { return _phase2; }
			set { _phase2 = value; }
		}
		private float _phase3;

		public float Phase_3
		{
			get { return _phase3; }
			set { _phase3 = value; }
		}

		public Boolean Equals(SEPhaseData objToCompare)
		{
			Boolean areEqual = false;
			if (objToCompare == null)
			{
				areEqual = false;
			}
			else
			{
				// Floats are compared with ==, so a NaN in any phase makes two objects unequal,
				// even an object compared with itself.
				if (_phase1 == objToCompare.Phase_1
					&& _phase2 == objToCompare.Phase_2
					&& _phase3 == objToCompare.Phase_3)
				{
					areEqual = true;
				}
			}
			return areEqual;
		}
    }
}
