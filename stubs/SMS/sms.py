#!/usr/bin/env python3
"""Stands in for the SMS gateway that SMS and IdmFileManager.sendSMS (part 014) post to at the
setting IdmTokenAttributeService + "/sendSMS": takes {"smsbody", "numbers" (comma-separated),
"url"}, prints one line per receiver (number and text) to standard output, which start.sh writes
to .run/sms.log, and answers as the callers read it: {"messageStatus": [{"receiverNumber",
"message"}]}, the message empty when the text went to that number, else why not.
Usage: sms.py [port]  (default 8092, on 127.0.0.1)"""
import json, re, sys
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, HTTPServer


class Sms(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path.split("?")[0].rstrip("/").split("/")[-1] != "sendSMS":
            self.send_response(404)
            self.end_headers()
            return
        request = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8"))
        statuses = []
        for number in (n.strip() for n in str(request.get("numbers") or "").split(",")):
            if not number:
                continue
            if re.fullmatch(r"\+?[0-9][0-9 ()-]*", number):
                print(json.dumps({"received": datetime.now(timezone.utc).isoformat(timespec="seconds"),
                                  "to": number, "text": request.get("smsbody", "")}), flush=True)
                statuses.append({"receiverNumber": number, "message": ""})
            else:
                statuses.append({"receiverNumber": number, "message": "Invalid number"})
        answer = json.dumps({"messageStatus": statuses}).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8092), Sms).serve_forever()
