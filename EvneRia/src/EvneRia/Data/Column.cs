namespace EvneRia.Data
{
    /// <summary>
    /// A field of a data source's query result.
    /// </summary>
    public class Column
    {
        private string _name;

        public Column(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
