/* Stand-in for the controller device: a simulated controller on a pseudo-terminal, linked under
 * a serial port name (for example /dev/ttyUSBsim0) so that SerialPort.GetPortNames() lists it.
 *   usage: controller LINK LABEL LICENSE LOCKED(0|1)
 * It answers LicenseManager's requests (ID, CHECK, PROGRAM), keeps what it is programmed with,
 * and prints each request and reply. It stands in for the licence authority without its
 * knowledge, so it refuses every licence check. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static const char *link_name;

static void stop(int signal_number)
{
    unlink(link_name);
    _exit(0);
}

int main(int argc, char **argv)
{
    char label[512], license[512], line[512], reply[1100];
    int master, slave, locked;
    struct termios raw;
    FILE *in;

    if (argc != 5) {
        fprintf(stderr, "usage: %s LINK LABEL LICENSE LOCKED(0|1)\n", argv[0]);
        return 2;
    }
    link_name = argv[1];
    snprintf(label, sizeof label, "%s", argv[2]);
    snprintf(license, sizeof license, "%s", argv[3]);
    locked = atoi(argv[4]);

    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) { perror("pty"); return 1; }
    /* Holding the slave open keeps the master readable between the program's sessions. */
    slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    tcgetattr(slave, &raw);
    cfmakeraw(&raw);
    tcsetattr(slave, TCSANOW, &raw);
    unlink(link_name);
    if (symlink(ptsname(master), link_name)) { perror(link_name); return 1; }
    signal(SIGTERM, stop);
    signal(SIGINT, stop);
    printf("controller on %s: label \"%s\", license %s, %s\n", link_name, label, license, locked ? "locked" : "unlocked");
    fflush(stdout);

    in = fdopen(master, "r");
    while (fgets(line, sizeof line, in)) {
        line[strcspn(line, "\r\n")] = '\0';

        if (strcmp(line, "ID") == 0) {
            snprintf(reply, sizeof reply, "CONTROLLER %d %s %s", locked, license, label);
        } else if (strncmp(line, "CHECK ", 6) == 0) {
            snprintf(reply, sizeof reply, "REFUSED");
        } else if (strncmp(line, "PROGRAM ", 8) == 0 && strchr(line + 8, ' ')) {
            char *space = strchr(line + 8, ' ');
            *space = '\0';
            snprintf(license, sizeof license, "%s", line + 8);
            snprintf(label, sizeof label, "%s", space + 1);
            *space = ' ';
            snprintf(reply, sizeof reply, "OK");
        } else {
            snprintf(reply, sizeof reply, "ERROR");
        }
        printf("> %s\n< %s\n", line, reply);
        fflush(stdout);
        dprintf(master, "%s\n", reply);
    }
    stop(0);
    return 0;
}
