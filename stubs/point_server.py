#!/usr/bin/env python3
"""Stand-in for the shop's web service (not the real one, which can't be had here).

It answers the form-encoded POSTs that LanleVex sends to GlobalLoginVO.urlStrs + a method name,
with JSON, and keeps the store's members in memory, seeded at start from members.json beside it.
Usage: python3 stubs/point_server.py PORT   (App.config's urlStrs points at 127.0.0.1:PORT)
"""
import json
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "members.json"), encoding="utf-8") as f:
    members = {m["userPhone"]: m for m in json.load(f)}
lock = threading.Lock()


def select_customer_list(form):
    return {"result": "success", "list": list(members.values())}


def select_point_score(form):
    """An unknown phone becomes a new member with a new userSeq and 0 points."""
    phone = form["userPhone"]
    if phone not in members:
        seq = max([m["userSeq"] for m in members.values()] + [100]) + 1
        members[phone] = {"userSeq": seq, "userPhone": phone, "userName": "", "birth": "", "gender": "",
                          "userAddress": "", "pointScore": 0}
    return dict(members[phone], result="success")


def update_point_delivery(form):
    """variationFlag 0 uses points, 1 earns them; a use above the balance fails."""
    member = members.get(form["userPhone"])
    variation = int(form["variation"])
    if member is None or (form["variationFlag"] == "0" and variation > member["pointScore"]):
        return {"result": "fail"}
    member["pointScore"] += variation if form["variationFlag"] == "1" else -variation
    return {"result": "success"}


def update_customer_info_nofile(form):
    for member in members.values():
        if str(member["userSeq"]) == form["userSeq"]:
            detail = form.get("userAddressDetail", "")
            member["userAddress"] = form["userAddress"] + ("|" + detail if detail else "")
            return {"result": "success"}
    return {"result": "fail"}


METHODS = {
    "selectCustomerList": select_customer_list,
    "selectPointScore": select_point_score,
    "updatePointDelivery": update_point_delivery,
    "updateCustomerInfoNofile": update_customer_info_nofile,
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
        method = METHODS.get(self.path.strip("/"))
        if method is None:
            self.send_error(404)
            return
        with lock:
            reply = json.dumps(method(form), ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
