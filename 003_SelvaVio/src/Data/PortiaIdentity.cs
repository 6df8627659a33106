/*
 * What a comm board (Portia) says it is: the product family and type of its identity reply.
 * The program picks the product to build from these two.
 */
using System;
using SelvaVio.Records.UnifiedControl;

namespace SelvaVio.Data
{
    public class PortiaIdentity
    {
        private CalroLiaProductFamily _productFamily;
        private CalroLiaProductType _productType;

        public CalroLiaProductFamily ProductFamily
        {
            get { return _productFamily; }
        }

        public CalroLiaProductType ProductType
        {
            get { return _productType; }
        }

        public PortiaIdentity(SEGetIdentityResponse identity)
        {
            _productFamily = (CalroLiaProductFamily)identity.ProductFamily;
            _productType = (CalroLiaProductType)identity.ProductType;
        }

        /// <summary>
        /// True when the family and the type are ones the program knows.
        /// </summary>
        public bool IsIdentityValid()
        {
            return Enum.IsDefined(typeof(CalroLiaProductFamily), _productFamily) &&
                   Enum.IsDefined(typeof(CalroLiaProductType), _productType);
        }
    }
}
