/*
 * Stand-in for the video SDK's native library TormezoCore.dll (not in the tree): only downloadkey,
 * which MireMex.DownLoadVideo calls for an encrypted video. It asks the server stand-in for the key
 * it issued for the video (GET {TORMEZO_KEY_URL}videokey?file={pVideoPoolID}_{nBitrate}.key, where
 * TORMEZO_KEY_URL defaults to http://127.0.0.1:8800/, the server of App.config) and writes the key to
 * {pDirect}{pVideoPoolID}_{nBitrate}.key. Returns 0 when the key is written, -1 otherwise.
 */
#include <netdb.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

static int fetch(const char *host, const char *port, const char *request, char *response, int size)
{
    struct addrinfo hints, *addr;
    int total = 0, n, s;
    memset(&hints, 0, sizeof hints);
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &addr) != 0)
        return -1;
    s = socket(addr->ai_family, addr->ai_socktype, addr->ai_protocol);
    if (s >= 0 && connect(s, addr->ai_addr, addr->ai_addrlen) == 0 && send(s, request, strlen(request), 0) > 0)
        while (total < size && (n = recv(s, response + total, size - total, 0)) > 0)
            total += n;
    if (s >= 0)
        close(s);
    freeaddrinfo(addr);
    return total;
}

int downloadkey(int nBitrate, const char *pVideoPoolID, const char *pTormezoReadToken, const char *pTormezoPrikey,
                const char *pTormezoUserId, const char *pDirect)
{
    const char *url = getenv("TORMEZO_KEY_URL"), *path, *body;
    char host[256], port[16] = "80", request[2048], response[65536], file[4096];
    int length;
    FILE *key;
    if (url == NULL || *url == 0)
        url = "http://127.0.0.1:8800/";
    if (sscanf(url, "http://%255[^:/]:%15[0-9]", host, port) < 1)
        return -1;
    path = strchr(url + 7, '/');
    snprintf(request, sizeof request, "GET %svideokey?file=%s_%d.key&userId=%s&readToken=%s HTTP/1.0\r\nHost: %s\r\n\r\n",
             path ? path : "/", pVideoPoolID, nBitrate, pTormezoUserId, pTormezoReadToken, host);
    length = fetch(host, port, request, response, sizeof response - 1);
    if (length <= 0)
        return -1;
    response[length] = 0;
    body = strstr(response, "\r\n\r\n");
    if (strncmp(response + 8, " 200", 4) != 0 || body == NULL || body + 4 == response + length)
        return -1;
    body += 4;
    snprintf(file, sizeof file, "%s%s_%d.key", pDirect, pVideoPoolID, nBitrate);
    key = fopen(file, "wb");
    if (key == NULL)
        return -1;
    fwrite(body, 1, response + length - body, key);
    fclose(key);
    return 0;
}
