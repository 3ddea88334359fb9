#!/usr/bin/env python3
"""Stand-in (S1) for the agent's server: a plain stand-in for a server that commands other machines, on 127.0.0.1.

python3 agent_server.py [--port 5000] [--gateway-port 5001] [--data FILE.json]
  --gateway-port: also starts S2 (sms_gateway.py) in-process on that port, with the user SmsUser:SmsPassword
  from the config; 0 starts no gateway.
  --data: a JSON file whose top-level keys replace the defaults in DATA below: "tokens" {sms, call, print},
  "config" (what getabanconfig answers), "admin_password", "print_data" {getfactordata|getlabeldata|
  getcoverdata: {"<fid>": data}}.

REST /api/sms/<name>: the `token` header must be the token of that call (TOKENS) or 401. Bodies are form-encoded
  "=<value>". getabanconfig: the config; get: the queued SMS, then clears the queue; reset: "OK" when Password
  is admin_password, else 403; get*data: print_data for fid, else 404; the others record the value, answer "OK".
SignalR 2 hub GroupPcHub at /signalr (long polling only; other transports get 400; a wrong Token header gets 401):
  negotiate, connect, start, send (records pcconnect), poll/reconnect (held up to POLL s), abort, ping.
Control (no token, JSON in and out):
  POST /control/sms {SMS_MobileNumber, SMS_Text, SMS_Params?, SMS_VerificationId?} -> the queued SMS with SMSID
  POST /control/push <PrintModel> -> {"pushed": n}  (hub message {"H":"GroupPcHub","M":"command","A":["<json>"]})
  POST /control/drop -> {"dropped": n}  (each link's poll gets {"E":...}, so the client closes)
  POST /control/inbox {mobile, text, to?} -> the S2 inbox message
  GET  /control/records -> {sent, receive, receivecall, pcconnect, printerlist, posresult, connections, queue,
                            outbox, inbox}
"""
import argparse, itertools, json, os, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, parse_qsl, urlsplit

sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
import sms_gateway  # noqa: E402

DATA = {
    "tokens": {"sms": "sms-token", "call": "call-token", "print": "print-token"},
    "config": {"SmsUser": "smsuser", "SmsPassword": "smspass", "SmsNumber": "3000123",
               "CompanyName": "Aban Co", "ShobeName": "Central"},
    "admin_password": "admin",
    "print_data": {
        "getfactordata": {"1": {"vw_Factor": {"Factor_Number": "1", "Factor_Date": "1403/01/15", "Customer_Name": "Ali Rezaei",
                                              "Total_Price": "250000"},
                                "vw_FactorDetail": [{"Cloth_Name": "Shirt", "Count": "2", "Price": "100000"},
                                                    {"Cloth_Name": "Coat", "Count": "1", "Price": "150000"}]}},
        "getlabeldata": {"1": {"vw_Label": [{"Factor_Number": "1", "Barcode": "100001", "Cloth_Name": "Shirt"}]}},
        "getcoverdata": {"1": {"vw_Cover": {"Factor_Number": "1", "Customer_Name": "Ali Rezaei", "Customer_Mobile": "09121234567",
                                            "Delivery_Date": "1403/01/20"}}}}}
TOKENS = {"getabanconfig": "sms", "get": "sms", "sent": "sms", "receive": "sms", "reset": "sms", "receivecall": "call",
          "getfactordata": "print", "getlabeldata": "print", "getcoverdata": "print", "printerlist": "print", "posresult": "print"}
REC = {k: [] for k in ("sent", "receive", "receivecall", "pcconnect", "printerlist", "posresult")}
QUEUE, HUB = [], {}  # HUB: connection id -> messages waiting for its next poll
POLL = 10
sms_ids, cursor = itertools.count(1), itertools.count(1)
cond = threading.Condition()


def load(v):
    try:
        return json.loads(v)
    except ValueError:
        return v


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body=""):
        data = (body if isinstance(body, str) else json.dumps(body)).encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8" if isinstance(body, str) else "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")  # said, not only done: Mono's client may reuse a silent HTTP/1.0 close
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        u = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(u.query).items()}
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode()
        part, _, name = u.path.strip("/").rpartition("/")
        route = {"api/sms": self.api, "signalr": self.hub, "control": self.control}.get(part)
        return route(name, q, body) if route else self.reply(404)

    do_POST = do_GET

    def api(self, name, q, body):
        if name not in TOKENS:
            return self.reply(404)
        if self.headers.get("token") != DATA["tokens"][TOKENS[name]]:
            return self.reply(401)
        value = dict(parse_qsl(body, keep_blank_values=True)).get("", "")
        if name == "getabanconfig":
            return self.reply(200, DATA["config"])
        if name == "get":
            with cond:
                out, QUEUE[:] = list(QUEUE), []
            return self.reply(200, out)
        if name == "reset":
            return self.reply(200, "OK") if (load(value) or {}).get("Password") == DATA["admin_password"] else self.reply(403)
        if name in DATA["print_data"]:
            data = DATA["print_data"][name].get(str(load(value).get("fid")))
            return self.reply(200, json.dumps(data)) if data is not None else self.reply(404)
        with cond:
            REC[name].append(value if name == "sent" else load(value))
        self.reply(200, "OK")

    def hub(self, op, q, body):
        if self.headers.get("Token") != DATA["tokens"]["print"]:
            return self.reply(401)
        cid = q.get("connectionToken")
        if op == "negotiate":
            cid = str(uuid.uuid4())
            return self.reply(200, {"Url": "/signalr", "ConnectionToken": cid, "ConnectionId": cid, "KeepAliveTimeout": 20.0,
                                    "DisconnectTimeout": 10.0, "ConnectionTimeout": 110.0, "TryWebSockets": False,
                                    "ProtocolVersion": q.get("clientProtocol", "1.5"), "TransportConnectTimeout": 5.0,
                                    "LongPollDelay": 0.0})
        if op == "ping":
            return self.reply(200, {"Response": "pong"})
        if q.get("transport") != "longPolling":
            return self.reply(400, "transport not supported")
        with cond:
            if op == "connect":
                HUB[cid] = []
                return self.reply(200, {"C": str(next(cursor)), "S": 1, "M": []})
            if cid not in HUB:
                return self.reply(403)
            if op == "start":
                return self.reply(200, {"Response": "started"})
            if op == "abort":
                HUB.pop(cid)
                cond.notify_all()
                return self.reply(200)
            if op == "send":
                msg = json.loads(dict(parse_qsl(body)).get("data"))
                if msg.get("M", "").lower() != "pcconnect":
                    return self.reply(200, {"I": msg.get("I"), "E": "unknown method"})
                REC["pcconnect"].append({"connectionId": cid})
                return self.reply(200, {"I": msg.get("I")})
            end = time.time() + POLL  # poll, reconnect
            while cid in HUB and not HUB[cid] and time.time() < end:
                cond.wait(end - time.time())
            out = {"C": str(next(cursor)), "M": HUB[cid]} if cid in HUB else {"E": "connection dropped by the server"}
            if cid in HUB:
                HUB[cid] = []
        self.reply(200, out)

    def control(self, name, q, body):
        arg = json.loads(body or "{}")
        with cond:
            if name == "sms":
                item = {"SMSID": next(sms_ids), "SMS_MobileNumber": "", "SMS_Text": "", "SMS_Params": None, "SMS_VerificationId": 0, **arg}
                QUEUE.append(item)
                return self.reply(200, item)
            if name == "push":
                for msgs in HUB.values():
                    msgs.append({"H": "GroupPcHub", "M": "command", "A": [json.dumps(arg)]})
                cond.notify_all()
                return self.reply(200, {"pushed": len(HUB)})
            if name == "drop":
                n = len(HUB)
                HUB.clear()
                cond.notify_all()
                return self.reply(200, {"dropped": n})
            if name == "records":
                return self.reply(200, {**REC, "connections": list(HUB), "queue": QUEUE,
                                        "outbox": sms_gateway.OUTBOX, "inbox": sms_gateway.INBOX})
        if name == "inbox":
            return self.reply(200, sms_gateway.add_inbox(arg["mobile"], arg["text"], arg.get("to", "")))
        self.reply(404)

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=5000)
    ap.add_argument("--gateway-port", type=int, default=5001)
    ap.add_argument("--data")
    a = ap.parse_args()
    if a.data:
        with open(a.data, encoding="utf-8") as f:
            DATA.update(json.load(f))
    if a.gateway_port:
        sms_gateway.serve(a.gateway_port, {DATA["config"]["SmsUser"]: DATA["config"]["SmsPassword"]})
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.serve_forever()
