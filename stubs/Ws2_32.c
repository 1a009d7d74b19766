/* Stand-in for Windows' Ws2_32.dll (built as libWs2_32.so): inet_addr, the IPv4 address in network order,
 * or INADDR_NONE (-1) when the text is not one. */
#include <sys/socket.h>
#include <netinet/in.h>

int inet_pton(int family, const char *text, void *address);

int inet_addr(const char *text)
{
    struct in_addr address;
    return inet_pton(AF_INET, text, &address) == 1 ? (int)address.s_addr : -1;
}
