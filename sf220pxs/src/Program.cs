/*
 * Hands one sf220pxs service instance to ServiceBase.Run, which blocks until the service stops.
 */
using System.ServiceProcess;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("sf220px.Tests")]

namespace sf220pxs
{
    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun;

            ServicesToRun = new ServiceBase[] 
			{ 
				new sf220pxs()
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
