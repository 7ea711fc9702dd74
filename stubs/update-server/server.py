#!/usr/bin/env python3
"""Stand-in for the game's update server, which can't be had: answers GET /cd4/cd4_upd.txt with the
file beside this script. Bound to 127.0.0.1; the game reaches it as its HTTP proxy (HTTP_PROXY), so
the URL in autoUpdate stays as it is. Usage: server.py [PORT] (default 8642)."""
import http.server, os, sys, urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        if path != "/cd4/cd4_upd.txt":
            self.send_error(404)
            return
        with open(os.path.join(HERE, "cd4_upd.txt"), "rb") as f:
            body = f.read().strip()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8642
http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
