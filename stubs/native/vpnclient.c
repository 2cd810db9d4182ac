/* Stands in for the Windows tunnel clients Wg\IntoVPNWGConn.exe (WireGuard) and, built with -DOPENVPN_STYLE, Executable\QUAVOVIAClient.exe (OpenVPN), which ConnectionVPN.start runs: it opens the TUN adapter the client then looks up by name. */
#include <arpa/inet.h>
#include <fcntl.h>
#include <linux/if_tun.h>
#include <net/if.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <unistd.h>

/*
 * WireGuard style: `-f "<config>" -d <adapter name> -e <adapter description>`; the adapter is named
 * after the description, which is what NetworkAdapters.GetVPNIPLocalByDescription matches (on Linux
 * Description == interface name). OpenVPN style: `--config "<config>"`; the config's `dev <name>`
 * line names the adapter, as with openvpn on Linux.
 * The address comes from `Address = a.b.c.d/nn` or `ifconfig a.b.c.d <mask>`; with none the adapter
 * comes up without one. QV_VPN_STUB=exit exits at once; QV_VPN_STUB=tls prints "TLS Error" and
 * waits without an adapter. The adapter is not persistent: it goes away when the process is killed.
 */

/* Tries the path as given, then with every backslash read as '/'. */
static FILE *open_config(const char *path)
{
    char mapped[4096];
    FILE *f = fopen(path, "r");
    if (f == NULL && strlen(path) < sizeof mapped)
    {
        strcpy(mapped, path);
        for (char *p = mapped; *p; p++)
        {
            if (*p == '\\')
            {
                *p = '/';
            }
        }
        f = fopen(mapped, "r");
    }
    return f;
}

static int set_ip(int sock, const char *ifname, unsigned long request, in_addr_t value)
{
    struct ifreq ifr;
    memset(&ifr, 0, sizeof ifr);
    strncpy(ifr.ifr_name, ifname, IFNAMSIZ - 1);
    struct sockaddr_in *sin = (struct sockaddr_in *)&ifr.ifr_addr;
    sin->sin_family = AF_INET;
    sin->sin_addr.s_addr = value;
    return ioctl(sock, request, &ifr);
}

int main(int argc, char **argv)
{
    const char *knob = getenv("QV_VPN_STUB");
    char config[4096] = "", name[IFNAMSIZ] = "", line[512], word[64], ip[64] = "", second[64] = "";
    int prefix = -1;
    FILE *f;

    if (knob != NULL && strcmp(knob, "exit") == 0)
    {
        return 1;
    }
    setvbuf(stdout, NULL, _IOLBF, 0);

    for (int i = 1; i + 1 < argc; i++)
    {
#ifdef OPENVPN_STYLE
        if (strcmp(argv[i], "--config") == 0)
#else
        if (strcmp(argv[i], "-f") == 0)
#endif
        {
            snprintf(config, sizeof config, "%s", argv[i + 1]);
        }
        else if (strcmp(argv[i], "-e") == 0)
        {
            snprintf(name, sizeof name, "%s", argv[i + 1]);
        }
    }
    f = open_config(config);
    if (f == NULL)
    {
        fprintf(stderr, "Can not read the config %s\n", config);
        return 1;
    }
    while (fgets(line, sizeof line, f) != NULL)
    {
        if (sscanf(line, " Address = %63[0-9.]/%d", ip, &prefix) >= 1 && prefix < 0)
        {
            prefix = 32;
        }
        sscanf(line, " ifconfig %63s %63s", ip, second);
        if (sscanf(line, " dev %15s", word) == 1)
        {
            strcpy(name, word);
        }
    }
    fclose(f);

    if (knob != NULL && strcmp(knob, "tls") == 0)
    {
        printf("TLS Error: TLS key negotiation failed to occur within 60 seconds\n");
        pause();
        return 1;
    }

    int tun = open("/dev/net/tun", O_RDWR);
    struct ifreq ifr;
    memset(&ifr, 0, sizeof ifr);
    ifr.ifr_flags = IFF_TUN | IFF_NO_PI;
    memcpy(ifr.ifr_name, name, IFNAMSIZ);
    if (tun < 0 || ioctl(tun, TUNSETIFF, &ifr) < 0)
    {
        perror("Can not create the TUN adapter");
        return 1;
    }

    int sock = socket(AF_INET, SOCK_DGRAM, 0);
    if (ip[0] != '\0')
    {
        in_addr_t mask = inet_addr(second);
        if (prefix >= 0)
        {
            mask = prefix == 0 ? 0 : htonl(0xFFFFFFFFu << (32 - prefix));
        }
        if (set_ip(sock, ifr.ifr_name, SIOCSIFADDR, inet_addr(ip)) < 0)
        {
            perror("Can not set the address");
            return 1;
        }
        /* `ifconfig local remote` (net30 topology) has a peer, not a mask, there: keep the default mask. */
        unsigned int m = ntohl(mask);
        if (mask != INADDR_NONE && (m & (~m >> 1)) == 0)
        {
            set_ip(sock, ifr.ifr_name, SIOCSIFNETMASK, mask);
        }
    }
    ioctl(sock, SIOCGIFFLAGS, &ifr);
    ifr.ifr_flags |= IFF_UP | IFF_RUNNING;
    if (ioctl(sock, SIOCSIFFLAGS, &ifr) < 0)
    {
        perror("Can not bring the adapter up");
        return 1;
    }
    close(sock);

    printf("Adapter %s up, address %s\n", ifr.ifr_name, ip[0] ? ip : "none");
    printf("VERIFY OK\n");
    pause();
    return 0;
}
