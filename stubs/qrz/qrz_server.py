#!/usr/bin/env python3
"""Stand-in for QRZ.com's XML callsign service (xmldata.qrz.com), which cannot be reached here.

It answers PelnoDex's calls in QRZ.com's XML format: a logon (username, password, agent) gets a
fresh session key or an error; with a valid key, a callsign query gets the callsign's record or
"Not found: <call>" and a DXCC query gets the entity. Accounts, callsign records and DXCC
entities come from data.json beside this file.
Usage: python3 stubs/qrz/qrz_server.py [port]   (default 8767; 0 picks a free port)
Once listening it prints its address, the value for the setting [QRZ] XML_URL.
"""
import json, os, re, secrets, sys, time
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import unquote, urlsplit
from xml.sax.saxutils import escape

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data.json')) as f:
    DATA = json.load(f)
SESSIONS = {}   # session key -> {'account': ..., 'count': lookups made}


def element(name, fields):
    return '<%s>%s</%s>' % (name, ''.join('<%s>%s</%s>' % (k, escape(v), k) for k, v in fields.items() if v), name)


def session(key=None, error=None):
    fields = {'Error': error}
    if key:
        fields.update(Key=key, Count=str(SESSIONS[key]['count']), SubExp=SESSIONS[key]['account']['subexp'])
    fields['GMTime'] = time.strftime('%a %b %d %H:%M:%S %Y', time.gmtime())
    return element('Session', fields)


def answer(query):
    if 'username' in query:
        account = next((a for a in DATA['accounts'] if a['username'].lower() == query['username'].lower()), None)
        if account is None or account['password'] != query.get('password'):
            return session(error='Username/password incorrect')
        key = secrets.token_hex(16)
        SESSIONS[key] = {'account': account, 'count': 0}
        return session(key)
    key = query.get('s')
    if key not in SESSIONS:
        return session(error='Invalid session key')
    if 'callsign' in query:
        call = query['callsign'].upper()
        record = DATA['callsigns'].get(call)
        if record is None:
            return session(key, 'Not found: ' + call)
        SESSIONS[key]['count'] += 1
        return element('Callsign', dict(call=call, **record)) + session(key)
    if 'dxcc' in query:
        entity = DATA['dxcc'].get(query['dxcc'])
        if entity is None:
            return session(key, 'Not found: ' + query['dxcc'])
        return element('DXCC', dict(dxcc=query['dxcc'], **entity)) + session(key)
    return session(key, 'Invalid request')


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # QRZ.com separates the arguments with ';' (and accepts '&').
        query = {}
        for part in re.split('[;&]', urlsplit(self.path).query):
            name, _, value = part.partition('=')
            query[name.lower()] = unquote(value)
        body = ('<?xml version="1.0" encoding="utf-8" ?>\n<QRZDatabase version="1.34" xmlns="http://xmldata.qrz.com">'
                + answer(query) + '</QRZDatabase>\n').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    server = HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8767), Handler)
    print('http://127.0.0.1:%d/xml/current/' % server.server_port, flush=True)
    server.serve_forever()
