using BellaZa.Common;

namespace BellaZa.Exceptions
{
  public class SEEqualityFailedException : SEException
  {
    private bool _referenceNullA;
    private bool _referenceNullB;

    /// <summary>
    /// Gets the name of the property whose comparison failed.
    /// </summary>
    /// <value>The property name.</value>
    public string PropertyName
    {
      get { return (_propertyName); }
    }
    /// <summary>
    /// Gets a value indicating the value A that was compared.
    /// </summary>
    /// <value>The value A.</value>
    public object ValueA
    {
      get { return (_valueA); }
    }

    /// <summary>
    /// Gets a value indicating the value B that was compared.
    /// </summary>
    /// <value>The value B.</value>
    public object ValueB
    {
      get { return (_valueB); }
    }

    /// <summary>
    /// Gets a value indicating whether [reference A is null].
    /// </summary>
    /// <value><c>true</c> if [reference A is null]; otherwise, <c>false</c>.</value>
    public bool ReferenceNullA
    {
      get { return (_referenceNullA); }
    }

    /// <summary>
    /// Gets a value indicating whether [reference B is null].
    /// </summary>
    /// <value><c>true</c> if [reference B is null]; otherwise, <c>false</c>.</value>
    public bool ReferenceNullB
    {
      get { return (_referenceNullB); }
    }

    /// <summary>
    /// Gets the object chain.
    /// </summary>
    /// <value>The object chain.</value>
    public string ObjectChain
    {
      get { return (_objectChain); }
    }

    private string _propertyName = "";
    private object _valueA = "";
    private object _valueB = "";
    private string _objectChain = "";

    /// <summary>
    /// Initializes a new instance of the <see cref="SEEqualityFailedException"/> class.
    /// </summary>
    public SEEqualityFailedException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SEEqualityFailedException"/> class.
    /// </summary>
    /// <param name="objectChain">The object chain.</param>
    private SEEqualityFailedException(string objectChain)
    {
      this._objectChain = objectChain;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SEEqualityFailedException"/> class.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <param name="valueA">The value A.</param>
    /// <param name="valueB">The value B.</param>
    /// <param name="objectChain">The object chain.</param>
    public SEEqualityFailedException(string objectChain, string propertyName, object valueA, object valueB) : this(objectChain)
    {
      this._propertyName = propertyName;

      this._valueA = valueA;
      this._referenceNullA = (valueA == null);

      this._valueB = valueB;
      this._referenceNullB = (valueB == null);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SEEqualityFailedException"/> class.
    /// </summary>
    /// <param name="objectChain">The object chain.</param>
    /// <param name="referenceNullA">if set to <c>true</c> [reference a is null].</param>
    /// <param name="referenceNullB">if set to <c>true</c> [reference b is null].</param>
    public SEEqualityFailedException(string objectChain, bool referenceNullA, bool referenceNullB) : this(objectChain)
    {

      this._referenceNullA = referenceNullA;
      this._referenceNullB = referenceNullB;
    }
  }
}
