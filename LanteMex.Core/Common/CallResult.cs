namespace LanteMex.Core.Common
{
    /// <summary>
    /// Result of an operation: successful until a caller sets Success to false.
    /// </summary>
    public class CallResult
    {
        public bool Success { get; set; } = true;

        public string Errormessage { get; set; }

        public object Result { get; set; }
    }
}
