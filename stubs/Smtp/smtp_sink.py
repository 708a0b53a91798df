#!/usr/bin/env python3
"""Stand-in for the firm's SMTP server that the code (ProxyMail -> 016 BRIDATOMetierEmail -> 006
BRIDATOEnvoiEmail, MailKit) sends merged mails through: an SMTP sink on 127.0.0.1 that accepts
every mail (AUTH PLAIN/LOGIN accepted, no TLS) and keeps it as DIR/<n>.eml with DIR/<n>.json
(envelope: from, to). Start: python3 stubs/Smtp/smtp_sink.py [--port 2525] [--dir /tmp/bridato-smtp]"""
import argparse, json, os, socketserver, threading

verrou = threading.Lock()

class Session(socketserver.StreamRequestHandler):
    def dit(self, ligne):
        self.wfile.write((ligne + "\r\n").encode("ascii")); self.wfile.flush()

    def handle(self):
        self.dit("220 127.0.0.1 ESMTP bridato-sink")
        expediteur, destinataires = None, []
        while True:
            brut = self.rfile.readline()
            if not brut:
                return
            ligne = brut.decode("utf-8", "replace").rstrip("\r\n")
            cmd = ligne[:4].upper()
            if cmd in ("EHLO", "HELO"):
                if cmd == "HELO":
                    self.dit("250 127.0.0.1")
                else:
                    for l in ("250-127.0.0.1", "250-8BITMIME", "250-SMTPUTF8", "250-SIZE 52428800", "250 AUTH PLAIN LOGIN"):
                        self.dit(l)
            elif cmd == "AUTH":
                arg = ligne.split()[1:]
                if arg and arg[0].upper() == "LOGIN":
                    if len(arg) < 2:
                        self.dit("334 VXNlcm5hbWU6"); self.rfile.readline()
                    self.dit("334 UGFzc3dvcmQ6"); self.rfile.readline()
                elif arg and arg[0].upper() == "PLAIN" and len(arg) < 2:
                    self.dit("334 "); self.rfile.readline()
                self.dit("235 2.7.0 Authentication successful")
            elif cmd == "MAIL":
                expediteur, destinataires = ligne.split(":", 1)[1].strip().split(" ")[0].strip("<>"), []
                self.dit("250 2.1.0 OK")
            elif cmd == "RCPT":
                if expediteur is None:
                    self.dit("503 5.5.1 MAIL first"); continue
                destinataires.append(ligne.split(":", 1)[1].strip().split(" ")[0].strip("<>"))
                self.dit("250 2.1.5 OK")
            elif cmd == "DATA":
                if not destinataires:
                    self.dit("503 5.5.1 RCPT first"); continue
                self.dit("354 End data with <CR><LF>.<CR><LF>")
                donnees = bytearray()
                while True:
                    l = self.rfile.readline()
                    if not l or l in (b".\r\n", b".\n"):
                        break
                    donnees += l[1:] if l.startswith(b"..") else l
                with verrou:
                    n = len([f for f in os.listdir(self.server.dossier) if f.endswith(".eml")]) + 1
                    base = os.path.join(self.server.dossier, "%05d" % n)
                    with open(base + ".eml", "wb") as f:
                        f.write(bytes(donnees))
                    with open(base + ".json", "w") as f:
                        json.dump({"from": expediteur, "to": destinataires}, f)
                self.dit("250 2.0.0 OK queued as %05d" % n)
                expediteur, destinataires = None, []
            elif cmd == "RSET":
                expediteur, destinataires = None, []; self.dit("250 2.0.0 OK")
            elif cmd == "NOOP":
                self.dit("250 2.0.0 OK")
            elif cmd == "QUIT":
                self.dit("221 2.0.0 Bye"); return
            else:
                self.dit("502 5.5.2 Command not implemented")

class Serveur(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=2525); a.add_argument("--dir", default="/tmp/bridato-smtp")
    o = a.parse_args()
    os.makedirs(o.dir, exist_ok=True)
    s = Serveur(("127.0.0.1", o.port), Session); s.dossier = o.dir
    print("SMTP sink on 127.0.0.1:%d, mails in %s" % (o.port, o.dir), flush=True)
    s.serve_forever()
