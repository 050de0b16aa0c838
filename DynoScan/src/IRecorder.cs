using System.Linq;

namespace DynoScan
{
    /// <summary>
    /// Contract for saving and loading recorded data, where a header is stored together with the
    /// data.
    /// </summary>
    public interface IRecorder
    {
        /// <summary>
        /// used to set and get file name
        /// </summary>
        string FileName
        {
            get;
            set;
        }

        void Create(string file);  //create file with extension
        void WriteFile(object header, object data); //write data to the file
        object ReadFile(); // read data from the file
        /// <summary>
        /// Reads only the header, leaving the data unread.
        /// </summary>
        object ReadHeader(); // read header only
    }
}
