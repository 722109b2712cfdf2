/*
 * Runs one request pass when started with any argument; otherwise it repeats passes until the
 * process is stopped.
 */
using WelteVia;

namespace RevMaxVer3
{
    class Program
    {
        static void Main(string[] args)
        {

            if(args.Length> 0)
            {

                RevMaxOps revmaxops = new RevMaxOps();
                revmaxops.RevMaxAction();
            }
            else
            {
                while (true)
                {
                    // A new instance on each pass means no field value from the previous request
                    // is carried over.
                    RevMaxOps revmaxops = new RevMaxOps();
                    revmaxops.RevMaxAction();
                }
            }
           
        }
    }
}
