#!/usr/bin/env python3
"""Stand-in for the outside gateways the site talks to, on 127.0.0.1 only.

SMS gateway: GET /app/smsapi/index.php?...&contacts=...&msg=... appends one line per message
(contacts and text, tab-separated) to the log file named by SMS_LOG and answers an id.

Usage: gateway.py PORT   (env: SMS_LOG, PAYTM_MERCHANT_KEY)
"""
import itertools
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

SMS_LOG = os.environ.get("SMS_LOG", "sms.log")
ids = itertools.count(1)


class Gateway(BaseHTTPRequestHandler):
    def answer(self, body, content_type="text/plain"):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/app/smsapi/index.php":
            query = parse_qs(url.query)
            contacts = query.get("contacts", [""])[0]
            msg = query.get("msg", [""])[0]
            with open(SMS_LOG, "a", encoding="utf-8") as log:
                log.write(contacts + "\t" + msg.replace("\n", " ") + "\n")
            self.answer("SMS-SHOOT-ID/%d" % next(ids))
        else:
            self.send_error(404)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Gateway).serve_forever()
