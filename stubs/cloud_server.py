#!/usr/bin/env python3
"""Stand-in for the class cloud server, which cannot be had here (not the real server).

python3 stubs/cloud_server.py PORT FOLDER serves FOLDER on 127.0.0.1:PORT:
GET and HEAD of a file (with Last-Modified), GET of a folder path ending in '/' gives the
names of its files one a line as UTF-8 text, PUT writes a file and makes its folders."""
import io
import os
import sys
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer


class Handler(SimpleHTTPRequestHandler):
    def list_directory(self, path):
        names = sorted(n for n in os.listdir(path) if os.path.isfile(os.path.join(path, n)))
        body = "".join(n + "\n" for n in names).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        return io.BytesIO(body)

    def do_PUT(self):
        path = self.translate_path(self.path)
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, "wb") as f:
            f.write(self.rfile.read(int(self.headers.get("Content-Length", 0))))
        self.send_response(201)
        self.send_header("Content-Length", "0")
        self.end_headers()


if __name__ == "__main__":
    os.chdir(sys.argv[2])
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
