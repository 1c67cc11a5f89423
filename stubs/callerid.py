#!/usr/bin/env python3
"""Stand-in for the caller-ID device (a host that is not rebuilt here).

It sends one call to LanleVex's call port as JSON lines: the ring ("I") and then each later state
given (S answered, A missed, E ended), all with one new seq and the current date.
Usage: python3 stubs/callerid.py PHONE [S|A|E ...] [--port N]   (default port: App.config's callPort)
"""
import argparse
import json
import socket
import time
from datetime import datetime

parser = argparse.ArgumentParser()
parser.add_argument("phone")
parser.add_argument("states", nargs="*", help="S answered, A missed, E ended")
parser.add_argument("--port", type=int, default=8766)
args = parser.parse_args()

seq = int(time.time() * 1000) % 2000000000
with socket.create_connection(("127.0.0.1", args.port)) as sock:
    for commander in ["I"] + args.states:
        event = {"commander": commander, "seq": seq, "phone": args.phone,
                 "date": datetime.now().strftime("%Y-%m-%d %H:%M:%S"), "flag": True}
        sock.sendall((json.dumps(event) + "\n").encode("utf-8"))
        time.sleep(1)
