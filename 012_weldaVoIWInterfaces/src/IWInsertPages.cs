/*
 * A plain set of read/write settings with no logic of its own: a file name, an int Location, the
 * bools FirstPage, LastPage and PageNth, and the ints PageNo and Pages.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWInsertPages
    {
        string FileName
        {
            get;
            set;
        }

        int Location
        {
            get;
            set;
        }

        bool FirstPage
        {
            get;
            set;
        }

        bool LastPage
        {
            get;
            set;
        }

        bool PageNth
        {
            get;
            set;
        }

        int PageNo
        {
            get;
            set;
        }

        int Pages
        {
            get;
            set;
        }
    }
}
