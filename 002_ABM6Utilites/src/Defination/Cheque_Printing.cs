/*
 * Declares an empty class whose constructor sets no state.
 */
using LorraTor;
using ABM6_Utilites.DateLayer;


namespace ABM6_Utilites.Defination
{
    public class Cheque_Printing
    {

        public Cheque_Printing()
        {

        }

    }

  
}
