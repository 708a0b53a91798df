#!/usr/bin/env python3
"""Stand-in for the net-entreprises.fr DSN services called by 001 WebServiceNE (authentication, DSN
deposit, return listing and download, OC parameter sheets), test and production alike: 001 sends
every URL here when BRIDATO_URL_NETENTREPRISES=http://127.0.0.1:8731 (host replaced, path kept).
 POST /authentifier/1.0/  <identifiants><siret/><nom/><prenom/><motdepasse/><service/></identifiants>
      -> 200, body = token, header Expires (RFC 1123 GMT) | 401 unless an account of comptes.json
 POST /deposer-dsn/1.0/   gzip DSN, "Authorization: DSNLogin jeton=<token>" -> rapport (gip-mds.fr):
      <envoi><envoi_identification><idflux/><date_enregistrement/></...></envoi> when the file is a
      DSN; <bordereau> (envelope refused) when it is not gzip or holds no S10.G00.00 rubric. An
      accepted flux gets its certificate of conformity (nature 11) at once: statut OK, or KO with
      the anomalies (syntax, mandatory rubrics, S90.G00.90.001 = number of rubrics, SIREN key).
 GET  /lister-retours-declarant/1.0/{AAAAMMJJHHMMSS}[/{AAAAMMJJHHMMSS}] -> <retours><flux id>
      <retour id nature statut ops delegataire production publication url/></flux></retours> of
      the token's account, flux published in the range
 GET  /lister-retours-flux/1.0/{idflux}   -> same for one flux of the account
 GET  /retours/{idretour}.xml             -> the return's report (certificat XML)
 GET  /lister-fiches-siren/1.0/{siren}    -> <fiches><declarant><fiche id siren producteur
      production publication urlxml urlpdf/></declarant></fiches> from fiches/{siren}/{id}.xml|.pdf
 GET  /fiches/{siren}/{file}              -> that sheet file
Every route but /authentifier needs a valid token (401 otherwise).
Start: python3 stubs/NetEntreprises/netentreprises.py [--port 8731]"""
import argparse, gzip, json, os, re, secrets, threading, time
from datetime import datetime, timedelta, timezone
from email.utils import format_datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree as ET
from xml.sax.saxutils import quoteattr, escape

ICI = os.path.dirname(os.path.abspath(__file__))
COMPTES = json.load(open(os.path.join(ICI, "comptes.json"), encoding="utf-8"))
DUREE_JETON = timedelta(minutes=30)
jetons, flux, retours, verrou = {}, {}, {}, threading.Lock()
compteur = [int(time.time()) % 100000 * 10]
RUBRIQUE = re.compile(r"^(S\d{2}\.G\d{2}\.\d{2}\.\d{3}),'(.*)'$")
OBLIGATOIRES = {"S10.G00.00.001": "nom du logiciel", "S10.G00.01.001": "SIREN de l'émetteur",
                "S20.G00.05.001": "nature de la déclaration", "S20.G00.05.005": "mois principal déclaré",
                "S21.G00.06.001": "SIREN de l'entreprise", "S90.G00.90.001": "nombre total de rubriques"}


def luhn(chiffres):
    total = 0
    for i, c in enumerate(reversed(chiffres)):
        n = int(c) * (2 if i % 2 else 1)
        total += n - 9 if n > 9 else n
    return total % 10 == 0


def controles(lignes):
    """Anomalies of the DSN (empty list: conform)."""
    anomalies, valeurs = [], {}
    for i, ligne in enumerate(lignes, 1):
        m = RUBRIQUE.match(ligne)
        if not m:
            anomalies.append(f"ligne {i} : syntaxe de rubrique invalide")
        else:
            valeurs.setdefault(m.group(1), m.group(2))
    for code, libelle in OBLIGATOIRES.items():
        if code not in valeurs:
            anomalies.append(f"{code} absente : {libelle}")
    if valeurs.get("S90.G00.90.001", str(len(lignes))) != str(len(lignes)):
        anomalies.append(f"S90.G00.90.001 = {valeurs['S90.G00.90.001']} pour {len(lignes)} rubriques")
    siren = valeurs.get("S21.G00.06.001", "")
    if siren and not (re.fullmatch(r"\d{9}", siren) and luhn(siren)):
        anomalies.append(f"S21.G00.06.001 : SIREN {siren} invalide")
    return anomalies


def horodatage(d):
    return d.strftime("%Y%m%d%H%M%S")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/xml; charset=utf-8", entetes=()):
        data = corps.encode("utf-8") if isinstance(corps, str) else corps
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        for k, v in entetes:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def compte(self):
        a = self.headers.get("Authorization", "")
        j = jetons.get(a[len("DSNLogin jeton="):]) if a.startswith("DSNLogin jeton=") else None
        return j["compte"] if j and j["expire"] > datetime.now(timezone.utc) else None

    def do_POST(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        if self.path.rstrip("/") == "/authentifier/1.0":
            return self.authentifie(corps)
        siret = self.compte()
        if siret is None:
            return self.envoie(401, "Interdit", "text/plain")
        if self.path.rstrip("/") == "/deposer-dsn/1.0":
            return self.depose(siret, corps)
        self.envoie(404, "service non trouvé", "text/plain; charset=utf-8")

    def authentifie(self, corps):
        try:
            x = ET.fromstring(corps)
            ident = {k: (x.findtext(k) or "") for k in ("siret", "nom", "prenom", "motdepasse")}
        except ET.ParseError:
            return self.envoie(400, "requête mal formée", "text/plain; charset=utf-8")
        if ident not in COMPTES:
            return self.envoie(401, "Interdit", "text/plain")
        jeton = secrets.token_hex(24)
        expire = datetime.now(timezone.utc).replace(microsecond=0) + DUREE_JETON
        jetons[jeton] = {"compte": ident["siret"], "expire": expire}
        self.envoie(200, jeton, "text/plain", [("Expires", format_datetime(expire, usegmt=True))])

    def depose(self, siret, corps):
        try:
            texte = gzip.decompress(corps).decode("latin-1")
        except (OSError, EOFError):
            texte = ""
        lignes = [l for l in texte.replace("\r\n", "\n").split("\n") if l.strip()]
        maintenant = datetime.now().replace(microsecond=0)
        if not any(l.startswith("S10.G00.00.") for l in lignes):
            return self.envoie(200, '<?xml version="1.0" encoding="US-ASCII"?><gip:rapport xmlns:gip="http://www.gip-mds.fr/">'
                               '<bordereau><bordereau_identification/></bordereau></gip:rapport>')
        anomalies = controles(lignes)
        with verrou:
            compteur[0] += 1
            idflux = str(compteur[0])
            idretour = idflux + "-11"
            flux[idflux] = {"compte": siret, "publication": horodatage(maintenant), "retours": [idretour]}
            retours[idretour] = {"id": idretour, "nature": "11", "statut": "KO" if anomalies else "OK", "ops": "NE-DSN",
                                 "delegataire": siret, "production": horodatage(maintenant),
                                 "publication": horodatage(maintenant), "idflux": idflux, "anomalies": anomalies}
        self.envoie(200, '<?xml version="1.0" encoding="US-ASCII"?><gip:rapport xmlns:gip="http://www.gip-mds.fr/">'
                    f'<envoi><envoi_identification><idflux>{idflux}</idflux><date_enregistrement>{maintenant.isoformat()}'
                    '</date_enregistrement></envoi_identification></envoi></gip:rapport>')

    def do_GET(self):
        siret = self.compte()
        if siret is None:
            return self.envoie(401, "Interdit", "text/plain")
        p = [s for s in self.path.split("?")[0].split("/") if s]
        hote = "http://" + self.headers.get("Host", "127.0.0.1")
        if p[:2] == ["lister-retours-declarant", "1.0"] and len(p) in (3, 4):
            fin = p[3] if len(p) == 4 else "99999999999999"
            choisis = [i for i, f in flux.items() if f["compte"] == siret and p[2] <= f["publication"] <= fin]
            return self.liste(choisis, hote)
        if p[:2] == ["lister-retours-flux", "1.0"] and len(p) == 3:
            return self.liste([p[2]] if flux.get(p[2], {}).get("compte") == siret else [], hote)
        if len(p) == 2 and p[0] == "retours" and p[1].endswith(".xml"):
            r = retours.get(p[1][:-4])
            if not r or flux[r["idflux"]]["compte"] != siret:
                return self.envoie(404, "document non disponible", "text/plain; charset=utf-8")
            anos = "".join(f"<anomalie>{escape(a)}</anomalie>" for a in r["anomalies"])
            return self.envoie(200, f'<?xml version="1.0" encoding="utf-8"?><certificat idflux="{r["idflux"]}" nature="11" '
                                    f'statut="{r["statut"]}" production="{r["production"]}"><anomalies>{anos}</anomalies></certificat>')
        if p[:2] == ["lister-fiches-siren", "1.0"] and len(p) == 3:
            return self.fiches(p[2], hote)
        if len(p) == 3 and p[0] == "fiches" and re.fullmatch(r"\d{9}", p[1]) and re.fullmatch(r"[\w-]+\.(xml|pdf)", p[2]) \
                and os.path.isfile(os.path.join(ICI, "fiches", p[1], p[2])):
            return self.envoie(200, open(os.path.join(ICI, "fiches", p[1], p[2]), "rb").read(), "application/octet-stream")
        self.envoie(404, "service non trouvé", "text/plain; charset=utf-8")

    def liste(self, ids, hote):
        x = "<retours>"
        for i in ids:
            x += f"<flux id={quoteattr(i)}>"
            for r in (retours[j] for j in flux[i]["retours"]):
                x += "<retour " + " ".join(f"{k}={quoteattr(r[k])}" for k in ("id", "nature", "statut", "ops", "delegataire", "production", "publication"))
                x += f" url={quoteattr(hote + '/retours/' + r['id'] + '.xml')}/>"
            x += "</flux>"
        self.envoie(200, '<?xml version="1.0" encoding="utf-8"?>' + x + "</retours>")

    def fiches(self, siren, hote):
        dossier = os.path.join(ICI, "fiches", siren)
        ids = sorted({os.path.splitext(f)[0] for f in os.listdir(dossier)}) if re.fullmatch(r"\d{9}", siren) and os.path.isdir(dossier) else []
        x = "<fiches>" + ("<declarant>" if ids else "")
        for i in ids:
            date = horodatage(datetime.fromtimestamp(os.path.getmtime(os.path.join(dossier, i + ".xml"))))
            x += (f"<fiche id={quoteattr(i)} siren={quoteattr(siren)} producteur=\"OC\" production=\"{date}\" publication=\"{date}\" "
                  f"urlxml={quoteattr(f'{hote}/fiches/{siren}/{i}.xml')} urlpdf={quoteattr(f'{hote}/fiches/{siren}/{i}.pdf')}/>")
        self.envoie(200, '<?xml version="1.0" encoding="utf-8"?>' + x + ("</declarant>" if ids else "") + "</fiches>")

    def log_message(self, fmt, *args):
        pass


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=8731)
    port = a.parse_args().port
    print(f"net-entreprises stand-in on http://127.0.0.1:{port}", flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
