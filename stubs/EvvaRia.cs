// Stand-in for the EvvaRia web reference (a server that can't be had): the code only ever
// constructs it.
namespace RalleTia.ar.com.evvaria.www
{
    public class EvvaRia
    {
    }
}
