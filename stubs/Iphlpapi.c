/* Stand-in for Windows' Iphlpapi.dll (built as libIphlpapi.so): SendARP, the MAC address of an IPv4
 * address (network order): that of the local interface holding it, else the one in the ARP table
 * (/proc/net/arp). Writes the 6 bytes in order and returns 0, or ERROR_BAD_NET_NAME (67). */
#include <stdio.h>
#include <string.h>
#include <ifaddrs.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <linux/if_packet.h>

int SendARP(int dest, int src, unsigned char *mac, int *length)
{
    struct ifaddrs *list, *i, *j;
    char line[256], ip[64], hw[64];
    unsigned int b[6];
    int found = 0, k;
    FILE *arp;
    if (getifaddrs(&list) == 0) {
        for (i = list; i && !found; i = i->ifa_next)
            if (i->ifa_addr && i->ifa_addr->sa_family == AF_INET
                && ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr == (unsigned int)dest)
                for (j = list; j && !found; j = j->ifa_next)
                    if (j->ifa_addr && j->ifa_addr->sa_family == AF_PACKET && strcmp(i->ifa_name, j->ifa_name) == 0) {
                        memcpy(mac, ((struct sockaddr_ll *)j->ifa_addr)->sll_addr, 6);
                        found = 1;
                    }
        freeifaddrs(list);
    }
    arp = found ? NULL : fopen("/proc/net/arp", "r");
    while (arp && !found && fgets(line, sizeof line, arp))
        if (sscanf(line, "%63s %*s %*s %63s", ip, hw) == 2 && inet_addr(ip) == (in_addr_t)dest
            && sscanf(hw, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6) {
            for (k = 0; k < 6; k++)
                mac[k] = (unsigned char)b[k];
            found = 1;
        }
    if (arp)
        fclose(arp);
    if (!found)
        return 67;
    *length = 6;
    return 0;
}
