#!/usr/bin/env python3
"""Stands in for the video service (Twilio Video's REST API), which can't be had here.

CommunicationManager.GetVCDetails creates a room through the Twilio package's client, which the
setting VideoServiceURL points at this server: POST /v1/Rooms with the form fields UniqueName and
Type, the account in the Basic authorization. The room is created and answered in the JSON shape
the package's RoomResource reads; each room is printed to stdout (.run/video.log).
"""
import base64, datetime, http.server, json, urllib.parse, uuid

PORT = 8093


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        if self.path.rstrip("/") != "/v1/Rooms":
            return self.answer(404, {"code": 20404, "message": "The requested resource was not found", "status": 404})
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode())
        auth = self.headers.get("Authorization", "")
        account = base64.b64decode(auth[6:]).decode().split(":")[0] if auth.startswith("Basic ") else ""
        sid = "RM" + uuid.uuid4().hex
        now = datetime.datetime.now(datetime.timezone.utc).strftime("%Y-%m-%dT%H:%M:%SZ")
        room = {"sid": sid, "status": "in-progress", "date_created": now, "date_updated": now, "account_sid": account,
                "unique_name": form.get("UniqueName", [sid])[0], "type": form.get("Type", ["group"])[0],
                "url": "http://127.0.0.1:%d/v1/Rooms/%s" % (PORT, sid)}
        print("room created:", json.dumps(room), flush=True)
        self.answer(201, room)


http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
