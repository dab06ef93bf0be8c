// Stand-in for the USB serial-key library, which talks to a key device that is not here.
// It finds no key, so the program runs as the trial (お試し版). It has no way to answer 1.
namespace SirialNumbers
{
    public class clsSirialNumbers
    {
        /// <summary>
        /// 1: key found and valid, 0: key not valid, -1: no USB key found. Always -1 here.
        /// </summary>
        public int Sirial_Numbers(string aGroup, ref int aSubNumber)
        {
            return -1;
        }
    }
}
