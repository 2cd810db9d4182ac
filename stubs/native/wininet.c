/* Stands in for wininet.dll!InternetGetConnectedState, which MainForm.IsInternetAvailable P/Invokes and Linux lacks (Mono maps it here through the dllmap in QuavoVia.exe.config). */
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netpacket/packet.h>
#include <stdio.h>
#include <sys/socket.h>

#define INTERNET_CONNECTION_LAN 0x2

/* True when an up default route exists. */
static int has_default_route(void)
{
    char line[256], ifname[64];
    unsigned int dest, gateway, flags, refcnt, use, metric, mask;
    int found = 0;
    FILE *f = fopen("/proc/net/route", "r");
    if (f == NULL)
    {
        return 0;
    }
    while (fgets(line, sizeof line, f) != NULL)
    {
        if (sscanf(line, "%63s %x %x %x %u %u %u %x", ifname, &dest, &gateway, &flags, &refcnt, &use, &metric, &mask) == 8
            && dest == 0 && mask == 0 && (flags & 0x1))
        {
            found = 1;
        }
    }
    fclose(f);
    return found;
}

/*
 * A network with no default route counts as connected only when loopback is up and no ethernet-like
 * adapter exists at all: the private namespace (`unshare -n`) where every service is on 127.0.0.1.
 * TUN adapters (the VPN stand-in's) and the kernel's fallback tunnels do not change that. A real
 * machine always has an ethernet or wifi adapter, so there the answer is just "has a default route".
 * getifaddrs follows the current namespace; /sys/class/net may still show the host's adapters.
 */
static int loopback_only_network(void)
{
    struct ifaddrs *list, *ifa;
    int loopbackUp = 0, otherAdapter = 0;
    if (getifaddrs(&list) != 0)
    {
        return 0;
    }
    for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
    {
        if (ifa->ifa_addr == NULL || ifa->ifa_addr->sa_family != AF_PACKET)
        {
            continue;
        }
        unsigned short type = ((struct sockaddr_ll *)ifa->ifa_addr)->sll_hatype;
        if (type == ARPHRD_LOOPBACK)
        {
            loopbackUp = loopbackUp || (ifa->ifa_flags & IFF_UP);
        }
        else if (type == ARPHRD_ETHER || type == ARPHRD_IEEE80211 || type == ARPHRD_INFINIBAND)
        {
            otherAdapter = 1;
        }
    }
    freeifaddrs(list);
    return loopbackUp && !otherAdapter;
}

int InternetGetConnectedState(int *flags, int reserved)
{
    int connected = has_default_route() || loopback_only_network();
    if (flags != NULL)
    {
        *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    }
    return connected;
}
