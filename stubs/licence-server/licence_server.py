#!/usr/bin/env python3
# Stand-in for the product's licence server (the maker's activation service, which can't be had here):
# a small local HTTP responder that refuses every serial. Registration (src/RenbeRel/Registration.cs) posts
# product, email, serial and machine to <address>activate, the address being the environment variable
# RENBEREL_LICENCE_SERVER or, when unset, http://127.0.0.1:8765/. The answer is always
#   <ACTIVATION><STATUS>REFUSED</STATUS><MESSAGE>...</MESSAGE></ACTIVATION>
# It never hands out a licence.
#
#   python3 stubs/licence-server/licence_server.py [PORT]     (default 8765; 0 picks a free port)
#
# It listens on 127.0.0.1 only and prints "listening on http://127.0.0.1:PORT/" once it is ready.
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape


class RefusingHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        fields = urllib.parse.parse_qs(self.rfile.read(length).decode("utf-8", "replace"))
        serial = (fields.get("serial") or [""])[0].strip()
        if self.path.rstrip("/") != "/activate":
            self.answer(404, "Unknown request " + self.path + ".")
        elif serial == "":
            self.answer(200, "No serial number was given.")
        else:
            self.answer(200, "The serial number " + serial + " is not a valid licence for this product.")

    def do_GET(self):
        self.answer(404, "Activation requests are posted to /activate.")

    def answer(self, code, message):
        body = ("<ACTIVATION><STATUS>REFUSED</STATUS><MESSAGE>" + escape(message)
                + "</MESSAGE></ACTIVATION>").encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = HTTPServer(("127.0.0.1", port), RefusingHandler)
    print("listening on http://127.0.0.1:%d/" % server.server_port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
