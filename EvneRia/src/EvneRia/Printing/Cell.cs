namespace EvneRia.Printing
{
    /// <summary>
    /// One label place on a sheet; a selected cell gets a label.
    /// </summary>
    public class Cell
    {
        public int Row { get; set; }

        public int Column { get; set; }

        public bool Selected { get; set; }
    }
}
