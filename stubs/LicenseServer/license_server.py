#!/usr/bin/env python3
"""Stand-in for the licensing server, for tries on this machine only: it listens on loopback and
refuses every serial key (validateLicense and getLicense both answer "fail" with no licence).

    python3 stubs/LicenseServer/license_server.py [port]    (default 8765)

Point the designer at it with the LicensingServerBaseUrl setting: http://127.0.0.1:8765/api/
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class RefusingHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        body = {"result": "fail", "message": "Invalid serial key."}
        if self.path.endswith("/licenses/getLicense"):
            body["license"] = None
        data = json.dumps(body).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    HTTPServer(("127.0.0.1", port), RefusingHandler).serve_forever()
