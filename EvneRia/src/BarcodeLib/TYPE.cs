namespace BarcodeLib
{
    /// <summary>
    /// The symbologies of the encoders.
    /// </summary>
    internal enum TYPE
    {
        QR
    }
}
