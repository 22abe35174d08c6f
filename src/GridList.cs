using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public class GridList<T> : DataGridView
    {
        public List<T> Datas { get; set; } = new List<T>();

        /// <summary>Setting it true ("there is a change") shows the current Datas.</summary>
        public bool AdaPerubahan
        {
            set
            {
                if (value)
                {
                    DataSource = null;
                    DataSource = Datas;
                }
            }
        }
    }
}
