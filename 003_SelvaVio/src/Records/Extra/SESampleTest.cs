/*
 * A plain holder of four float readings, Vi, Vo, Il and Iin. They are set together by the
 * four-argument constructor or one at a time through the properties, and nothing is checked or
 * derived.
 */
namespace SelvaVio.Records.Extra
{
    public class SESampleTest
    {
        private float _vi;
        private float _vo;
        private float _il;
        private float _iIn;

        public float Vi
        {
            set { _vi = value; }
            get { return _vi; }
        }

        public float Vo
        {
            set { _vo = value; }
            get { return _vo; }
        }

        public float Il
        {
            set { _il = value; }
            get { return _il; }
        }

        public float Iin
        {
            set { _iIn = value; }
            get { return _iIn; }
        }

        /// <summary>
        /// Leaves all four readings at 0.
        /// </summary>
        public SESampleTest()
        {
        }

        public SESampleTest(float vi, float vo, float il, float iIn)
        {
            _vi = vi;
            _vo = vo;
            _il = il;
            _iIn = iIn;
        }
    }
}
