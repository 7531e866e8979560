#!/usr/bin/python3
"""Stand-in for the program's update web service (UpdateServer/Reference.cs: ServiceMain.asmx,
SOAP 1.1 document/literal, namespace http://tempuri.org/).

    /usr/bin/python3 updateserver.py FOLDER [PORT]      (127.0.0.1, port 80 by default)

POST /AUpdate/ServiceMain.asmx with SOAPAction "http://tempuri.org/GetUpdateInfo" answers
GetUpdateInfo(App, Cpu, Ver): FOLDER holds the packages, named <App>_<version>.cab; the newest one
of App (read from the folder on every call) is offered when its version is higher than Ver
(IsAvaible, NewVersion, Url). GET /AUpdate/<file> serves that package's bytes. Any other action
gets a SOAP fault (HTTP 500).
"""
import os, re, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import quote, unquote
from xml.etree import ElementTree
from xml.sax.saxutils import escape

FOLDER = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 80
SERVICE = '/AUpdate/ServiceMain.asmx'
NS = '{http://tempuri.org/}'
PACKAGE = re.compile(r'^(.+)_(\d+(?:\.\d+)*)\.cab$', re.IGNORECASE)


def version(text):
    return tuple(int(p) for p in re.findall(r'\d+', text))


def newest(app):
    found = []
    for name in os.listdir(FOLDER):
        m = PACKAGE.match(name)
        if m and m.group(1).lower() == app.lower():
            found.append((version(m.group(2)), m.group(2), name))
    return max(found) if found else None


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, ctype, data):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def soap(self, code, body):
        envelope = ('<?xml version="1.0" encoding="utf-8"?>'
                    '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                    '<soap:Body>%s</soap:Body></soap:Envelope>' % body)
        self.reply(code, 'text/xml; charset=utf-8', envelope.encode('utf-8'))

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        action = self.headers.get('SOAPAction', '').strip('"')
        if self.path != SERVICE or action != 'http://tempuri.org/GetUpdateInfo':
            return self.soap(500, '<soap:Fault><faultcode>soap:Client</faultcode>'
                             '<faultstring>Unknown action %s</faultstring></soap:Fault>' % escape(action))
        call = ElementTree.fromstring(body).find('.//' + NS + 'GetUpdateInfo')
        app, cpu, ver = (call.findtext(NS + n) or '' for n in ('App', 'Cpu', 'Ver'))
        best = newest(app)
        available = best is not None and best[0] > version(ver)
        url = 'http://%s/AUpdate/%s' % (self.headers.get('Host', '127.0.0.1:%d' % PORT), quote(best[2])) if available else ''
        sys.stderr.write('GetUpdateInfo App=%s Cpu=%s Ver=%s -> %s\n' % (app, cpu, ver, url or 'no update'))
        self.soap(200, '<GetUpdateInfoResponse xmlns="http://tempuri.org/"><GetUpdateInfoResult>'
                       '<Url>%s</Url><IsAvaible>%s</IsAvaible><NewVersion>%s</NewVersion>'
                       '</GetUpdateInfoResult></GetUpdateInfoResponse>'
                  % (escape(url), 'true' if available else 'false', escape(best[1] if best else ver)))

    def do_GET(self):
        name = os.path.basename(unquote(self.path))
        path = os.path.join(FOLDER, name)
        if not self.path.startswith('/AUpdate/') or not PACKAGE.match(name) or not os.path.isfile(path):
            return self.reply(404, 'text/plain', b'not found')
        with open(path, 'rb') as f:
            self.reply(200, 'application/octet-stream', f.read())


HTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
