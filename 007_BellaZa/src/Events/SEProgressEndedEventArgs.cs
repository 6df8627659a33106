using System.Runtime.InteropServices;

namespace BellaZa.Events
{
  [ComVisible(true)]
  public class SEProgressEndedEventArgs
  {
    private float _currentValue;
    private string _endMessage;

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public float Value
    {
      get { return (_currentValue); }
      set { _currentValue = value; }
    }

    /// <summary>
    /// Gets or sets the final message.
    /// </summary>
    /// <value>The final message.</value>
    public string FinalMessage
    {
      get { return (_endMessage); }
      set { _endMessage = value; }
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="SEProgressEndedEventArgs"/> class.
    /// </summary>
    public SEProgressEndedEventArgs() : this(0.0f, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SEProgressEndedEventArgs"/> class.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="finalMessage">The final message.</param>
    public SEProgressEndedEventArgs(float value, string finalMessage)
    {
      this.Value = value;
      this.FinalMessage = finalMessage;
    }

  }
}
