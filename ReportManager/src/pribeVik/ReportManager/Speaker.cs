/*
 * Holds a speaker name fixed at construction and an occurrence count that starts at one and can be
 * changed.
 */
namespace pribeVik.ReportManager
{
    class Speaker
    {
        //Speaker Constuctor
        public Speaker(string name)
        {
            this.name = name;
        }

        string name;

        public string Name { get { return name; } }

        int occurrance = 1;

        public int Occurrance { get { return occurrance; } set { occurrance = value; } }

    }
}
