#!/usr/bin/env python3
"""Stand-in for the outside gateways the site talks to, on 127.0.0.1 only.

SMS gateway: GET /app/smsapi/index.php?...&contacts=...&msg=... appends one line per message
(contacts and text, tab-separated) to the log file named by SMS_LOG and answers an id.

Paytm payment page: POST /order/process checks CHECKSUMHASH over the posted fields with
PAYTM_MERCHANT_KEY (400 when it does not match) and answers a page that posts back at once to
CALLBACK_URL ORDERID, TXNID, TXNAMOUNT, STATUS, RESPMSG, GATEWAYNAME and their CHECKSUMHASH. It is
not the billing service: STATUS is always TXN_FAILURE (not paid).

Paytm token API: POST /theia/api/v1/initiateTransaction?mid=...&orderId=... (JSON) checks head.signature
of the body with PAYTM_STAGING_MERCHANT_KEY and answers JSON with a new txnToken and resultStatus S,
or resultStatus F when the signature does not match.

Checksums are those of stubs/Paytm.cs: base64 HMAC-SHA256 with the key, over the compact JSON of the
body, or over the field values sorted by key and joined with "|".

Usage: gateway.py PORT   (env: SMS_LOG, PAYTM_MERCHANT_KEY, PAYTM_STAGING_MERCHANT_KEY)
"""
import base64
import hashlib
import hmac
import html
import itertools
import json
import os
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

SMS_LOG = os.environ.get("SMS_LOG", "sms.log")
MERCHANT_KEY = os.environ.get("PAYTM_MERCHANT_KEY", "")
STAGING_MERCHANT_KEY = os.environ.get("PAYTM_STAGING_MERCHANT_KEY", "")
ids = itertools.count(1)


def signature(text, key):
    return base64.b64encode(hmac.new(key.encode("utf-8"), text.encode("utf-8"), hashlib.sha256).digest()).decode()


def checksum(fields, key):
    return signature("|".join(fields[k] for k in sorted(fields)), key)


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

    def do_POST(self):
        url = urlsplit(self.path)
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        if url.path == "/order/process":
            fields = {k: v[0] for k, v in parse_qs(data, keep_blank_values=True).items()}
            if fields.pop("CHECKSUMHASH", "") != checksum(fields, MERCHANT_KEY):
                self.send_error(400, "CHECKSUMHASH does not match")
                return
            reply = {"ORDERID": fields.get("ORDER_ID", ""), "TXNID": "STANDIN%d" % next(ids),
                     "TXNAMOUNT": fields.get("TXN_AMOUNT", ""), "STATUS": "TXN_FAILURE",
                     "RESPMSG": "Not paid: payment stand-in", "GATEWAYNAME": "STANDIN"}
            reply["CHECKSUMHASH"] = checksum(reply, MERCHANT_KEY)
            inputs = "".join('<input type="hidden" name="%s" value="%s">' % (k, html.escape(v)) for k, v in reply.items())
            self.answer('<html><body><form method="post" name="f1" action="%s">%s</form>'
                        '<script>document.f1.submit();</script></body></html>'
                        % (html.escape(fields.get("CALLBACK_URL", "")), inputs), "text/html")
        elif url.path == "/theia/api/v1/initiateTransaction":
            request = json.loads(data)
            body = json.dumps(request["body"], separators=(",", ":"), ensure_ascii=False)
            if request["head"].get("signature") == signature(body, STAGING_MERCHANT_KEY):
                result = {"resultStatus": "S", "resultCode": "0000", "resultMsg": "Success"}
                answer = {"resultInfo": result, "txnToken": uuid.uuid4().hex, "orderId": request["body"].get("orderId")}
            else:
                answer = {"resultInfo": {"resultStatus": "F", "resultCode": "2005", "resultMsg": "Checksum provided is invalid"}}
            self.answer(json.dumps({"head": {"version": "v1"}, "body": answer}), "application/json")
        else:
            self.send_error(404)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Gateway).serve_forever()
