namespace App3.Models
{
    /// <summary>
    /// The outcome of a server or local storage operation.
    /// </summary>
    public class Response
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public object Result { get; set; }
    }
}
