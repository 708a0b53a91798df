#!/usr/bin/env python3
"""Stand-in for the client-space web API that P8 (ProxyEspaceClient.miseaJourEspaceClient ->
cnx.majInfoDiaEspaceClient) pushes the licence/version rubriques to. It takes both forms the code
sends and keeps each push as received (the payload is encrypted by the client: stored, not read):
 POST /BRIDATOInformationClient/BRIDATOInformationClientService.svc/addInfoClient  {"strJsonCrypte": "..."}
      (006 BRIDATOInformationClient; base URL from env BRIDATO_URL_INFOCLIENT)
 POST /EspaceClient/v1/infos-clients   text/plain encrypted JSON (016 BRIDATOMetierInfosClients;
      base URL = PARAMETRE ESPACE_CLIENT/URL)
 GET  the same paths: the pushes received so far, as a JSON list {date, contentType, body}.
Start: python3 stubs/EspaceClient/espace_client.py [--port 8723]"""
import argparse, json, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

ROUTES = ("/BRIDATOInformationClient/BRIDATOInformationClientService.svc/addInfoClient", "/EspaceClient/v1/infos-clients")
recus = {r: [] for r in ROUTES}
verrou = threading.Lock()

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, obj):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def route(self):
        p = urlsplit(self.path).path.rstrip("/")
        return p if p in ROUTES else None

    def do_GET(self):
        r = self.route()
        if r is None:
            return self.envoie(404, {"error": "Unknown path"})
        with verrou:
            self.envoie(200, recus[r])

    def do_POST(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0)).decode("utf-8", "replace")
        r = self.route()
        if r is None:
            return self.envoie(404, {"error": "Unknown path"})
        if r == ROUTES[0]:
            try:
                corps = json.loads(corps)["strJsonCrypte"]
            except Exception:
                return self.envoie(400, {"error": "strJsonCrypte attendu"})
        if not corps:
            return self.envoie(400, {"error": "corps vide"})
        with verrou:
            recus[r].append({"date": datetime.now().isoformat(timespec="seconds"),
                             "contentType": self.headers.get("Content-Type", ""), "body": corps})
        self.envoie(200, True)

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8723)
    port = a.parse_args().port
    print("espace client on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
