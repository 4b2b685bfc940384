#!/usr/bin/env python3
"""Stand-in for the nc-hpgl update server (updates.example), which cannot be had here.

Serves the files below stubs/updates for GET, HEAD and POST. It also answers requests that
are sent to it as to a proxy (absolute addresses), so that
    http_proxy=http://127.0.0.1:8765 mono src/bin/Debug/net48/nc-hpgl.exe
points the program's update check at it without changing the address in the code.
Start: python3 stubs/update_server.py [PORT]   (PORT defaults to 8765)
"""
import functools
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # "http://updates.example/Data/..." as well as "/Data/..."
        return super().translate_path(urllib.parse.urlsplit(path).path)

    def do_POST(self):
        self.do_GET()


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
folder = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'updates')
http.server.ThreadingHTTPServer(('127.0.0.1', port), functools.partial(Handler, directory=folder)).serve_forever()
