#!/usr/bin/env python3
"""Stand-in for the course site's upload service that FUpload posts to.

Usage: upload_server.py PORT [FOLDER]
Listens on 127.0.0.1:PORT. Each POST body is stored as FOLDER/<title>/<n>.bin, where the title
comes from the URL's "title" query parameter, and is answered with 200."""
import http.server, os, re, sys, urllib.parse

PORT = int(sys.argv[1])
ROOT = sys.argv[2] if len(sys.argv) > 2 else "uploads"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        query = urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query)
        title = query.get("title", [""])[0]
        folder = os.path.join(ROOT, re.sub(r'[\\/:*?"<>|\x00-\x1f]', "_", title).strip(". ") or "_")
        os.makedirs(folder, exist_ok=True)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        path = os.path.join(folder, "%d.bin" % (len(os.listdir(folder)) + 1))
        with open(path, "wb") as f:
            f.write(body)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(b"OK")
        print("stored", path, flush=True)


http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
