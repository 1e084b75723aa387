#!/usr/bin/env python3
"""Stand-in for Apple's firmware download servers (appldnld.apple.com, its edgesuite.net mirror,
pfd.apple.com), which these machines cannot reach. It is not Apple's server.

It listens on 127.0.0.1 as the HTTP proxy that the program is pointed at with the http_proxy
setting, so the links in Form1.cs stay as they are. A GET for any link is answered with the file
of the same name (the link's last path segment, query dropped) from FOLDER; 404 where FOLDER has
no such file. Links under /ProtectedAsset/ need a download key bought from Apple: they get 403,
always.

    python3 stubs/firmware_server.py PORT FOLDER [--delay SECONDS]

PORT 0 takes a free port; the port taken is printed on the first line. Each request is logged on
standard error. --delay paces the sending: it sleeps that long after each chunk.
"""
import argparse
import http.server
import os
import time
import urllib.parse

CHUNK = 64 * 1024


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        if '/ProtectedAsset/' in path:
            self.send_error(403, 'A download key from Apple is needed')
            return
        name = os.path.join(self.server.folder, os.path.basename(path))
        if not os.path.isfile(name):
            self.send_error(404)
            return
        with open(name, 'rb') as f:
            self.send_response(200)
            self.send_header('Content-Type', 'application/octet-stream')
            self.send_header('Content-Length', str(os.path.getsize(name)))
            self.end_headers()
            while True:
                chunk = f.read(CHUNK)
                if not chunk:
                    break
                try:
                    self.wfile.write(chunk)
                except ConnectionError:
                    return
                time.sleep(self.server.delay)


def main():
    parser = argparse.ArgumentParser(description='Stand-in for Apple\'s firmware download servers.')
    parser.add_argument('port', type=int)
    parser.add_argument('folder')
    parser.add_argument('--delay', type=float, default=0, help='seconds to wait after each chunk')
    args = parser.parse_args()
    server = http.server.ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.folder, server.delay = args.folder, args.delay
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
