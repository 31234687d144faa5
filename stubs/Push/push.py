#!/usr/bin/env python3
"""Stands in for the push notification service that PushMessage (part 014) posts to at the setting
AndroidNotifyURL (Android, and iOS with PushIOSFCM set): takes each message, a JSON object whose
"to" is the device token, and prints it as one line (with the key and sender the request names) to
standard output, which start.sh writes to .run/push.log. Answers 200 when the message names a
device, 400 otherwise; PushMessage reads only the status.
Usage: push.py [port]  (default 8091, on 127.0.0.1)"""
import json, sys
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, HTTPServer


class Push(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        try:
            message = json.loads(body.decode("utf-8"))
        except ValueError:
            message = None
        if not isinstance(message, dict) or not str(message.get("to") or "").strip():
            self.send_response(400)
            self.end_headers()
            return
        print(json.dumps({"received": datetime.now(timezone.utc).isoformat(timespec="seconds"),
                          "authorization": self.headers.get("Authorization", ""), "sender": self.headers.get("Sender", ""),
                          "message": message}), flush=True)
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8091), Push).serve_forever()
