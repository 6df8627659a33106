using System;
using System.Collections.Generic;
using System.Reflection;

namespace BellaZa.Common
{
    /// <summary>
    /// A class to expose utility methods for manipulating data.
    /// This Class contains distinct constants to avoid duplication.
    /// </summary>
    /// <typeparam name="TValueFrom">Value Type from which values needs to be extracted </typeparam>
    /// <typeparam name="TValueTo">Value Type to which values needs to return upon extraction.</typeparam>
    /// <typeparam name="TValueDistinct">Property value type that has to be considered for sorting.</typeparam>
    public class DataManipulator<TValueFrom, TValueTo, TValueDistinct>
    {
        /// <summary>
        /// Method that build a list of extracted values from the source data list based on the property value connected to the key object and then sorted and purged to return only distinct values.
		/// The constraint here are that both source value from and value to are of object types.
        /// </summary>
        /// <param name="dataList">A list of Objects of Specified in relative generic parameters TValueFrom.</param>
        /// <param name="propertyNameInValueFromToExtract">Name of the property in which one wants to retrieve</param>
        /// <param name="propertyNameInValueToToDistinctBy">distinct values of TValueTo</param>
        /// <returns>reduced list of objects of TValueTo</returns>
        public List<TValueTo> GetDistictItems(List<TValueFrom> dataList, string propertyNameInValueFromToExtract, string propertyNameInValueToToDistinctBy)
        {
            if (dataList == null || dataList.Count == 0)
            {
                return null;
            }
            List<TValueTo> distinctData = null; 
            Type tFrom = typeof(TValueFrom);
            
            PropertyInfo pInfFrom = tFrom.GetProperty(propertyNameInValueFromToExtract);
			if( pInfFrom == null ){
				return distinctData;
			}
            MethodInfo mInfFrom = pInfFrom.GetGetMethod();
			if( mInfFrom == null ){
				return distinctData;
			}
			
			distinctData = new List<TValueTo>();
			List<TValueDistinct> tempDistinctValue = new List<TValueDistinct>(0);
			// Iterate Items
			foreach (TValueFrom objFrom in dataList)
			{
				TValueTo objTo = (TValueTo) mInfFrom.Invoke(objFrom, null);
				if (!string.IsNullOrEmpty(propertyNameInValueToToDistinctBy))
				{
					Type tTo = typeof(TValueTo);
					PropertyInfo pInfTo = tTo.GetProperty(propertyNameInValueToToDistinctBy);
					
					if (pInfTo != null)
					{
						MethodInfo mInfTo = pInfTo.GetGetMethod();
						if (mInfTo != null)
						{
							TValueDistinct distinctValue = (TValueDistinct) mInfTo.Invoke(objTo, null);
							if (!tempDistinctValue.Contains(distinctValue))
							{
								distinctData.Add(objTo);
								tempDistinctValue.Add(distinctValue);
							}
						}
					}
				}
				else
				{
					if (!distinctData.Contains(objTo))
					{
						distinctData.Add(objTo);
					}
				}
			}
            return distinctData;
        }
    }
}
