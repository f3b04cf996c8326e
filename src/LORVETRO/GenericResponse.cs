/*
 * Carries a success flag and the DataSet that a data query filled.
 */
using System.Data;

namespace LORVETRO.GenericBL
{
    public class GenericResponse
    {
        public bool ResponseStatus { get; set; }
        public DataSet ResponseDataset { get; set; }
    }
}
