# Stand-in for OpenCellID's cell lookup (a server that can't be had here): answers
# GET /cell/get?key=...&mcc=...&mnc=...&lac=...&cellid=...&format=json from a CSV of cells
# (mcc,mnc,lac,cellid,lat,lon), with 404 for a cell it doesn't know.
# Usage: python3 opencellid.py <cells.csv> [port, by default 8090]
import csv
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

CAMPOS = ('mcc', 'mnc', 'lac', 'cellid')
celdas = {}
with open(sys.argv[1], newline='') as archivo:
    for fila in csv.DictReader(archivo):
        celdas[tuple(int(fila[c]) for c in CAMPOS)] = (float(fila['lat']), float(fila['lon']))


class Consulta(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        parametros = parse_qs(url.query)
        try:
            clave = tuple(int(parametros[c][0]) for c in CAMPOS)
        except (KeyError, ValueError):
            clave = None
        if url.path != '/cell/get' or clave not in celdas:
            self.responder(404, {'error': 'Cell not found'})
        else:
            lat, lon = celdas[clave]
            self.responder(200, dict(zip(CAMPOS, clave), lat=lat, lon=lon))

    def responder(self, estado, cuerpo):
        datos = json.dumps(cuerpo).encode()
        self.send_response(estado)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 8090), Consulta).serve_forever()
