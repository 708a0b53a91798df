#!/usr/bin/env python3
"""Stand-in for Qonto as 016 BRIDATOMetierQontoOnBoarding calls it: the partner-app factory that
makes a firm's API keys, the onboarding API (webhooks, company registrations) and the registration
pages. The code is pointed at it by BRIDATO_URL_QONTO (the server of every Qonto address, paths kept).
 POST   /api:CNAxZi-O/apps/bulk {apps:[{name, logo, scopes, redirect_uris}]}  (Authorization: the
        partner key, required) -> [app] with per environment ("sandbox", "production") a business
        access {id, secret} and an onboarding access {id, token}, and a staging_token;
        a name already used -> 400 "Duplicate record detected"
 DELETE /api:CNAxZi-O/apps/bulk/delete {ids:[...]}   -> the apps and their accesses are gone
 Onboarding API: "Authorization: Bearer <onboarding token>" + "Qonto-Partner-Id: <onboarding id>" of
 one environment; a sandbox access needs "X-Qonto-Staging-Token" of its app, a production one none
 (401 otherwise).
 POST /register/webhooks {callback_url, enabled, secret}  -> 201 webhook (id given)
 POST /register/registrations {legal_flow, partner_user, organization, oauth{client_id, redirect_uri,
      scopes, state}} -> 201 {registration: what was posted + id, status "created", redirection_link};
      oauth.client_id must be the business id of the same app and environment, redirect_uri one of
      the app's redirect_uris, scopes within the app's scopes (422 otherwise)
 GET  /register/registrations/{id}  -> {registration} of this partner | 404
 GET  /{id}  (redirection_link, the sign-up / sign-in page) -> 401, every sign-in refused
 POST /__admin/registrations/{id}/status {status}  (the test, playing the company's progress)
Start: python3 stubs/Qonto/qonto.py [--port 8733]"""
import argparse, json, re, secrets, threading
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

APPS = "/api:CNAxZi-O/apps/bulk"
STATUTS = ("created", "pending", "user_started", "price_plan_selected", "contract_signed", "submitted",
           "capital_deposit_activated", "capital_deposit_request_signed", "capital_deposit_certificate_signed", "completed")
apps, webhooks, enregistrements, verrou = {}, {}, {}, threading.Lock()

def maintenant():
    return datetime.now(timezone.utc).strftime("%Y-%m-%dT%H:%M:%SZ")

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8"):
        data = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def partenaire(self):
        """(app, environnement) de l'accès onboarding présenté, ou None."""
        a, pid = self.headers.get("Authorization", ""), self.headers.get("Qonto-Partner-Id")
        for app in apps.values():
            for acces in app["onboarding_api_access"]:
                if a == "Bearer " + acces["token"] and pid == acces["id"]:
                    staging = self.headers.get("X-Qonto-Staging-Token")
                    if staging == (app["staging_token"] if acces["environment"] == "sandbox" else None):
                        return app, acces["environment"]
        return None

    def traite(self, verbe):
        p = self.path.split("?")[0].rstrip("/")
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        try:
            d = json.loads(corps or b"{}")
        except ValueError:
            return self.envoie(400, {"message": "JSON invalide"})
        with verrou:
            if p.startswith("/api:"):
                if not self.headers.get("Authorization"):
                    return self.envoie(401, {"message": "Clé du partenaire requise"})
                if verbe == "POST" and p == APPS:
                    cree = []
                    for a in d.get("apps", []):
                        if not a.get("name") or not str(a.get("logo", "")).startswith("data:image/") or not a.get("scopes"):
                            return self.envoie(400, {"message": "name, logo (data:image/...) et scopes obligatoires"})
                        if any(x["name"] == a["name"] for x in apps.values()):
                            return self.envoie(400, {"message": "Duplicate record detected: " + a["name"]})
                        app = {"id": secrets.token_hex(8), "name": a["name"], "scopes": a["scopes"],
                               "redirect_uris": a.get("redirect_uris") or [], "staging_token": secrets.token_hex(12),
                               "business_api_access": [{"id": secrets.token_hex(8), "secret": secrets.token_hex(16), "environment": e} for e in ("sandbox", "production")],
                               "onboarding_api_access": [{"id": secrets.token_hex(8), "token": secrets.token_hex(16), "environment": e} for e in ("sandbox", "production")]}
                        apps[app["id"]] = app
                        cree.append(app)
                    return self.envoie(200, cree)
                if verbe == "DELETE" and p == APPS + "/delete":
                    n = sum(1 for i in d.get("ids", []) if apps.pop(i, None))
                    return self.envoie(200, {"deleted": n})
                return self.envoie(404, {"message": "Route inconnue"})
            m = re.fullmatch(r"/__admin/registrations/([\w-]+)/status", p)
            if verbe == "POST" and m:
                e = enregistrements.get(m.group(1))
                if not e or d.get("status") not in STATUTS:
                    return self.envoie(404 if not e else 400, {"message": "Enregistrement ou statut inconnu"})
                e["status"], e["updated_at"] = d["status"], maintenant()
                return self.envoie(200, {"id": e["id"], "status": e["status"]})
            if p.startswith("/register/"):
                part = self.partenaire()
                if not part:
                    return self.envoie(401, {"errors": [{"code": "unauthorized", "detail": "Accès partenaire invalide"}]})
                app, env = part
                if verbe == "POST" and p == "/register/webhooks":
                    if not re.match(r"https?://", d.get("callback_url") or ""):
                        return self.envoie(422, {"errors": [{"code": "invalid", "detail": "callback_url"}]})
                    w = {"id": secrets.token_hex(8), "created_at": maintenant(), "updated_at": maintenant(),
                         "callback_url": d["callback_url"], "enabled": bool(d.get("enabled")), "secret": d.get("secret")}
                    webhooks[w["id"]] = dict(w, app=app["id"])
                    return self.envoie(201, w)
                if verbe == "POST" and p == "/register/registrations":
                    o, org = d.get("oauth") or {}, d.get("organization") or {}
                    affaires = next(b["id"] for b in app["business_api_access"] if b["environment"] == env)
                    erreurs = [c for c, ok in (
                        ("legal_flow", d.get("legal_flow") in ("company_creation", "existing_company")),
                        ("organization.legal_name", org.get("legal_name")),
                        ("oauth.client_id", o.get("client_id") == affaires),
                        ("oauth.redirect_uri", o.get("redirect_uri") in app["redirect_uris"]),
                        ("oauth.scopes", o.get("scopes") and set(o["scopes"].split()) <= set(app["scopes"]))) if not ok]
                    if erreurs:
                        return self.envoie(422, {"errors": [{"code": "invalid", "source": {"pointer": c}} for c in erreurs]})
                    ident = secrets.token_hex(8)
                    e = dict(d, id=ident, status="created", created_at=maintenant(), updated_at=maintenant(),
                             redirection_link="http://%s/%s" % (self.headers.get("Host"), ident))
                    enregistrements[ident] = dict(e, app=app["id"])
                    return self.envoie(201, {"registration": e})
                m = re.fullmatch(r"/register/registrations/([\w-]+)", p)
                e = enregistrements.get(m.group(1)) if m else None
                if verbe == "GET" and m:
                    if not e or e["app"] != app["id"]:
                        return self.envoie(404, {"errors": [{"code": "not_found"}]})
                    return self.envoie(200, {"registration": {k: v for k, v in e.items() if k != "app"}})
                return self.envoie(404, {"errors": [{"code": "not_found"}]})
            if verbe == "GET" and re.fullmatch(r"/[\w-]+", p):
                return self.envoie(401, "<html><body>Connexion refusée</body></html>".encode("utf-8"), "text/html; charset=utf-8")
        self.envoie(404, {"message": "Route inconnue"})

    def do_GET(self): self.traite("GET")
    def do_POST(self): self.traite("POST")
    def do_DELETE(self): self.traite("DELETE")

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8733)
    port = a.parse_args().port
    print("Qonto on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
