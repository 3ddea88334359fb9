#!/usr/bin/env python3
"""Stand-in (S3) for the POS terminals: a plain stand-in for a device, on 127.0.0.1.

--port (5002): the POS_PC_v3 frame protocol that POS_PC_v3.Transaction speaks over TCP.
  A frame is 4 ASCII digits of total length, a TLV body (tag, length byte or FF + 2 bytes low
  first, value) and the CRC-16/ARC of the body, low byte first. The reply carries C0 reason code,
  A2/A4/BA/B0 echoes, C1 serial (frames seen) and C2 trace (approved debits) with the amount,
  C3/C4 date and time, C5/C6 first and last part of the card's PAN, C7 terminal number.
  The card holds BALANCE: a debit above it is declined with reason "51". A debit sent with
  AutoSettle (BB) is held until Verify (22) or Reverse (23) names its trace in B5.
  Test controls in the merchant additional data (B9): "rc=XX" answers reason code XX,
  "bad-crc" answers with a wrong CRC, "bad-len" with a wrong length prefix.
  Bytes that are not a frame (Ready_Cancel, Sekeh) are answered with the same bytes.
  Each frame is logged on standard output, with its request id (BA) and merchant message (B6) in hex.
--pna-port (5003): the PNA text protocol of SmsWin.Main (Pos 2, PosType 2). The request is
  "@@PNA@@", version (2), action (2), cashback (1), amount length (2), amount, then fields that
  are not read. The reply is "@@PNA@@" and two-digit-length fields: terminal id, STAN, RNN,
  batch, response type (the action), response code (00 for an amount of 1 to 12 digits, not
  zero, else 13), masked PAN, time.
"""
import argparse, hashlib, re, socketserver, struct, threading, time

PAN, TERMINAL = "6037991122331234", "12345678"
BALANCE = 1000000000
lock = threading.Lock()
state = {"balance": BALANCE, "serial": 0, "trace": 0, "reqid": 1000, "stan": 0, "last": None}
held, by_request = {}, {}


def crc16(data):
    crc = 0
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def bcd(digits):
    return bytes.fromhex(digits if len(digits) % 2 == 0 else "0" + digits)


def parse_tlv(body):
    tags, i = {}, 0
    while i + 1 < len(body):
        tag, ln, i = body[i], body[i + 1], i + 2
        if ln == 0xFF:
            ln, i = body[i] | body[i + 1] << 8, i + 2
        tags[tag], i = body[i:i + ln], i + ln
    return tags


def answer(req):
    pc = req[0xA2].hex()
    ctl = req.get(0xB9, b"").decode("utf-8", "replace")
    rc = ctl[3:] if ctl.startswith("rc=") else "00"
    out = [(0xA2, req[0xA2])] + [(t, req[t]) for t in (0xA4, 0xBA, 0xB0) if t in req]
    state["serial"] += 1
    txn = None
    if pc == "06":
        state["reqid"] += 1
        out.append((0xE4, bcd(str(state["reqid"]))))
    elif pc in ("16", "17"):
        txn = by_request.get(req.get(0xBA, b"").decode()) if pc == "16" else state["last"]
        rc = rc if txn else "25"
    elif pc in ("22", "23"):
        txn = held.pop(int(req[0xB5].hex()), None)
        rc = rc if txn else "FM"
        if txn and pc == "23":
            state["balance"] += int(txn["amount"])
    elif pc == "25":
        out.append((0xCB, bcd(str(state["balance"]))))
    elif pc == "35":
        out.append((0xC9, hashlib.sha256(PAN.encode()).digest()))
    if 0xB0 in req and rc == "00":
        amount = str(int(req[0xB0].hex()))
        if int(amount) > state["balance"]:
            rc = "51"
        else:
            state["balance"] -= int(amount)
            state["trace"] += 1
            txn = {"amount": amount, "trace": state["trace"], "serial": state["serial"]}
            state["last"] = txn
            if 0xBA in req:
                by_request[req[0xBA].decode()] = txn
            if 0xBB in req:
                held[txn["trace"]] = txn
    if txn:
        out = [o for o in out if o[0] != 0xB0]
        out += [(0xB0, bcd(txn["amount"])), (0xC2, bcd("%06d" % txn["trace"]))]
    out += [(0xC0, rc.encode()), (0xC1, bcd("%06d" % (txn["serial"] if txn else state["serial"]))),
            (0xC3, time.strftime("%Y/%m/%d").encode()), (0xC4, time.strftime("%H:%M").encode()),
            (0xC5, bcd(PAN[:6])), (0xC6, bcd(PAN[-4:])), (0xC7, bcd(TERMINAL))]
    print("frame pc=%s id=%s rc=%s balance=%d msg=%s"
          % (pc, req.get(0xBA, b"").decode(), rc, state["balance"], req.get(0xB6, b"").hex()), flush=True)
    return out, ctl


def frame(out, ctl=""):
    body = b"".join(bytes([t, len(v)]) + v for t, v in out)
    crc = crc16(body) ^ (0xFFFF if ctl == "bad-crc" else 0)
    return b"%04d" % (len(body) + 6 + (ctl == "bad-len")) + body + struct.pack("<H", crc)


class FrameTerminal(socketserver.BaseRequestHandler):
    def handle(self):
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            if not data[:4].isdigit():
                print("raw %r" % data, flush=True)
                self.request.sendall(data)
                continue
            while len(data) < int(data[:4]):
                data += self.request.recv(4096)
            body = data[4:-2]
            with lock:
                if struct.pack("<H", crc16(body)) != data[-2:]:
                    self.request.sendall(frame([(0xC0, b"FR")]))
                else:
                    self.request.sendall(frame(*answer(parse_tlv(body))))


class PnaTerminal(socketserver.BaseRequestHandler):
    def handle(self):
        while True:
            msg = self.request.recv(1024).decode("ascii", "replace")
            if not msg:
                return
            m = re.match(r"@@PNA@@\d\d(\d\d)\d(\d\d)", msg)
            amount = msg[m.end():m.end() + int(m[2])] if m else ""
            ok = re.fullmatch(r"[0-9]{1,12}", amount) and int(amount) > 0
            with lock:
                state["stan"] += 1
                stan = state["stan"]
            fields = [TERMINAL, "%06d" % stan, "%012d" % (100000000000 + stan), "000001",
                      m[1] if m else "00", "00" if ok else "13", PAN[:6] + "******" + PAN[-4:],
                      time.strftime("%Y%m%d%H%M%S")]
            print("pna amount=%r code=%s" % (amount, fields[5]), flush=True)
            self.request.sendall(("@@PNA@@" + "".join("%02d%s" % (len(f), f) for f in fields)).encode())


def main():
    p = argparse.ArgumentParser()
    p.add_argument("--port", type=int, default=5002)
    p.add_argument("--pna-port", type=int, default=5003)
    a = p.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    pna = socketserver.ThreadingTCPServer(("127.0.0.1", a.pna_port), PnaTerminal)
    threading.Thread(target=pna.serve_forever, daemon=True).start()
    socketserver.ThreadingTCPServer(("127.0.0.1", a.port), FrameTerminal).serve_forever()


if __name__ == "__main__":
    main()
