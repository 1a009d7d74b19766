/* Stand-in for Windows' wininet.dll (built as libwininet.so): InternetGetConnectedState, true while a
 * network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *state, int reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (i = list; i; i = i->ifa_next)
        if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    *state = up;
    return up;
}
