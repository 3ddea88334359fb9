#!/usr/bin/env python3
"""Stand-in (S2) for the two SMS web gateways: a working replacement for an outside server, on 127.0.0.1.

SOAP 1.1, document/literal wrapped, namespace http://tempuri.org/ (SOAPAction "http://tempuri.org/<Op>"):
  /ma  ServiceReference1.ServiceSoap: SendSms, SENDVERIFICATIONCODE (message id, or "-1" unknown user,
       "-2" invalid number), GetReciveMessagein7array (7 strings per inbox message: mobile, text, id,
       date, to, "", ""), DeleteReceivedMessages (removes those ids from the inbox; "1"/"0" per id).
  /fp  ServiceReference2.Send: SendSimpleSMS (one receipt id or error code per recipient),
       SendByBaseNumber2 (receipt id or error code).
Ids are 16 digits. Every sent message goes into OUTBOX; INBOX holds messages put in with add_inbox().
Alone: python3 sms_gateway.py [--port 5001] [--user USER:PASSWORD ...]  (default smsuser:smspass)
agent_server.py imports it and starts it in-process (serve()).
"""
import argparse, itertools, re, threading, time
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

USERS, OUTBOX, INBOX = {"smsuser": "smspass"}, [], []
ids = itertools.count(1000000000000001)
lock = threading.Lock()


def add_inbox(mobile, text, to=""):
    with lock:
        msg = {"id": str(next(ids)), "mobile": mobile, "text": text, "to": to, "date": time.strftime("%Y/%m/%d %H:%M:%S")}
        INBOX.append(msg)
    return msg


def auth(user, password):
    return user in USERS and USERS[user] == password


def send(op, user, password, to, text, sender="", template=None):
    if not auth(user, password):
        return "-1"
    if not re.fullmatch(r"09\d{9}", to or ""):
        return "-2"
    with lock:
        msg = {"id": str(next(ids)), "op": op, "user": user, "from": sender, "to": to, "text": text, "template": template}
        OUTBOX.append(msg)
    return msg["id"]


def ma(op, p):
    if op == "SendSms":
        return send(op, p.get("cUserName"), p.get("cPassword"), p.get("cSmsnumber"), p.get("cBody"), p.get("cFromNumber"))
    if op == "SENDVERIFICATIONCODE":
        return send(op, p.get("cUsername"), p.get("cPassword"), p.get("cMobileno"), p.get("nCodeVerification"), template=int(p.get("nVerificationid")))
    if not auth(p.get("cUserName"), p.get("cPassword")):
        return []
    with lock:
        if op == "GetReciveMessagein7array":
            return [v for m in INBOX for v in (m["mobile"], m["text"], m["id"], m["date"], m["to"], "", "")]
        if op == "DeleteReceivedMessages":
            wanted = p.get("nMessageIds") or []
            gone = [m["id"] for m in INBOX if m["id"] in wanted]
            INBOX[:] = [m for m in INBOX if m["id"] not in gone]
            return ["1" if i in gone else "0" for i in wanted]


def fp(op, p):
    if op == "SendSimpleSMS":
        return [send(op, p.get("username"), p.get("password"), t, p.get("text"), p.get("from")) for t in p.get("to")]
    if op == "SendByBaseNumber2":
        return send(op, p.get("username"), p.get("password"), p.get("to"), p.get("text"), template=int(p.get("bodyId")))


OPS = {"/ma": (ma, {"SendSms", "SENDVERIFICATIONCODE", "GetReciveMessagein7array", "DeleteReceivedMessages"}),
       "/fp": (fp, {"SendSimpleSMS", "SendByBaseNumber2"})}
ENV = '<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>%s</soap:Body></soap:Envelope>'


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            handler, names = OPS[self.path]
            call = ET.fromstring(body).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
            op = call.tag.split("}")[-1]
            if op not in names:
                raise KeyError(op)
            # A parameter with child elements is an array (<string>/<long> items); otherwise its text.
            p = {c.tag.split("}")[-1]: [i.text or "" for i in c] if len(c) else c.text for c in call}
            result = handler(op, p)
            inner = "".join("<string>%s</string>" % escape(r) for r in result) if isinstance(result, list) else escape(result)
            code, out = 200, '<%sResponse xmlns="http://tempuri.org/"><%sResult>%s</%sResult></%sResponse>' % (op, op, inner, op, op)
        except Exception as e:
            code, out = 500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>" % escape(repr(e))
        data = (ENV % out).encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")  # as in agent_server.py
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *a):
        pass


def serve(port=5001, users=None):
    """Starts the gateway on a background thread and returns the server."""
    if users:
        USERS.clear()
        USERS.update(users)
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    threading.Thread(target=srv.serve_forever, daemon=True).start()
    return srv


if __name__ == "__main__":
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=5001)
    ap.add_argument("--user", action="append", help="USER:PASSWORD")
    a = ap.parse_args()
    serve(a.port, dict(u.split(":", 1) for u in a.user or []))
    threading.Event().wait()
