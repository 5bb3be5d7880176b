// Stand-in for the hidden string table of the activation form. It decodes nothing: each string
// is the digits of its id, as text.
namespace BarcodeGen
{
    /// <summary>
    /// Hidden strings of the activation form.
    /// </summary>
    public static class StringResources
    {
        /// <summary>
        /// Gets the string of the given id: here only the id's digits.
        /// </summary>
        public static string dw(int id)
        {
            return id.ToString().TrimStart('-');
        }
    }
}
