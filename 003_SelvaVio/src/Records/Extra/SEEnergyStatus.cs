/*
 * Immutable snapshot of accumulated energy for the day, month, year and total: the four values are
 * set once by the constructor and exposed only through read-only properties.
 */
namespace SelvaVio.Records.Extra
{
    public class SEEnergyStatus
    {
        /// <summary>
        /// The zero initializers are always overwritten, because the only constructor assigns all
        /// four fields.
        /// </summary>
        private float _accumulatedEnergyDay = 0;
        private float _accumulatedEnergyMonth = 0;
        private float _accumulatedEnergyYear = 0;
        private float _accumulatedEnergyTotal = 0;

        public float TotalAccumulatedEnergyDay
        {
            get { return _accumulatedEnergyDay; }
        }

        public float TotalAccumulatedEnergyMonth
        {
            get { return _accumulatedEnergyMonth; }
        }

        public float TotalAccumulatedEnergyYear
        {
            get { return _accumulatedEnergyYear; }
        }

        public float TotalAccumulatedEnergyTotal
        {
            get { return _accumulatedEnergyTotal; }
        }

        

        public SEEnergyStatus(float day, float month, float year, float total)
        {
            _accumulatedEnergyDay = day;
            _accumulatedEnergyMonth = month;
            _accumulatedEnergyYear = year;
            _accumulatedEnergyTotal = total;
        }
    }
}
