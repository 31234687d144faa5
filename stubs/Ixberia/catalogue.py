#!/usr/bin/env python3
# Stand-in for the Ixberia distributor's punch-out catalogue (an outside web shop that can't be had):
# it answers the cXML PunchOutSetupRequest the site posts (WorkOrders.Ixberia.aspx.cs) with a start page,
# whose form sends the catalogue's cart back to the buyer's BrowserFormPost address as a cXML
# PunchOutOrderMessage in the form field cxml-urlencoded (read by LoginForm, parsed by
# IxberiaXMLHelper.GetItemsFromCart). Python 3 standard library only; 127.0.0.1:8094 by default.
import html, secrets, sys, uuid
import xml.etree.ElementTree as ET
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs
from xml.sax.saxutils import escape, quoteattr

CATALOGUE_ID = 'IXBERIA-CATALOGUE'
BUYERS = {'PVK-BUYER': 'Buyer#2024'}  # the buyer accounts the catalogue knows: identity -> shared secret
# The cart the catalogue hands back: part, description, unit, price, manufacturer's part, manufacturer, UNSPSC, quantity.
CART = [('P-OF-100', 'Oil filter PG-500', 'EA', '38.50', 'PG-OF-100', 'PowerGen Industries', '40161505', 2),
        ('P-AF-200', 'Air filter element PG-500', 'EA', '64.00', 'PG-AF-200', 'PowerGen Industries', '40161504', 1)]
DOCTYPE = '<!DOCTYPE cXML SYSTEM "http://xml.cxml.org/schemas/cXML/1.1.007/cXML.dtd">'
sessions = {}  # start-page session -> (BrowserFormPost URL, BuyerCookie, buyer identity)


def cxml(body):
    stamp = datetime.now(timezone.utc).strftime('%Y-%m-%dT%H:%M:%S+00:00')
    return ('<?xml version="1.0" encoding="UTF-8"?>' + DOCTYPE + '<cXML payloadID=%s timestamp=%s xml:lang="en-US">%s</cXML>'
            % (quoteattr(uuid.uuid4().hex + '@' + CATALOGUE_ID), quoteattr(stamp), body))


def status(code, text, body=''):
    return cxml('<Response><Status code="%d" text=%s/>%s</Response>' % (code, quoteattr(text), body))


def credential(identity):
    return '<Credential domain="DUNS"><Identity>%s</Identity></Credential>' % escape(identity)


def order_message(cookie, buyer):
    total = sum(float(price) * qty for _, _, _, price, _, _, _, qty in CART)
    items = ''.join(
        '<ItemIn quantity="%d"><ItemID><SupplierPartID>%s</SupplierPartID><SupplierPartAuxiliaryID>%s</SupplierPartAuxiliaryID></ItemID>'
        '<ItemDetail><UnitPrice><Money currency="USD">%s</Money></UnitPrice><Description xml:lang="en">%s</Description>'
        '<UnitOfMeasure>%s</UnitOfMeasure><Classification domain="UNSPSC">%s</Classification>'
        '<ManufacturerPartID>%s</ManufacturerPartID><ManufacturerName>%s</ManufacturerName></ItemDetail></ItemIn>'
        % (qty, escape(part), escape(mpart), price, escape(desc), unit, unspsc, escape(mpart), escape(maker))
        for part, desc, unit, price, mpart, maker, unspsc, qty in CART)
    return cxml('<Header><From>%s</From><To>%s</To><Sender>%s<UserAgent>Ixberia catalogue</UserAgent></Sender></Header>'
                '<Message><PunchOutOrderMessage><BuyerCookie>%s</BuyerCookie><PunchOutOrderMessageHeader operationAllowed="edit">'
                '<Total><Money currency="USD">%.2f</Money></Total></PunchOutOrderMessageHeader>%s</PunchOutOrderMessage></Message>'
                % (credential(CATALOGUE_ID), credential(buyer), credential(CATALOGUE_ID), escape(cookie), total, items))


class Catalogue(BaseHTTPRequestHandler):
    def answer(self, code, text, kind):
        data = text.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', kind + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):  # PunchOutSetupRequest
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        try:
            doc = ET.fromstring(body)
        except ET.ParseError as error:
            return self.answer(200, status(400, 'Bad Request: ' + str(error)), 'text/xml')
        identity, secret = doc.findtext('Header/Sender/Credential/Identity'), doc.findtext('Header/Sender/Credential/SharedSecret')
        setup = doc.find('Request/PunchOutSetupRequest')
        url = setup.findtext('BrowserFormPost/URL') if setup is not None else None
        if not url:
            return self.answer(200, status(400, 'Bad Request: no PunchOutSetupRequest with a BrowserFormPost URL'), 'text/xml')
        if identity not in BUYERS or BUYERS[identity] != secret:
            return self.answer(200, status(401, 'Unauthorized'), 'text/xml')
        session = secrets.token_hex(16)
        sessions[session] = (url, setup.findtext('BuyerCookie') or '', identity)
        start = 'http://%s/start?session=%s' % (self.headers.get('Host', '127.0.0.1:8094'), session)
        self.answer(200, status(200, 'success', '<PunchOutSetupResponse><StartPage><URL>%s</URL></StartPage></PunchOutSetupResponse>'
                                % escape(start)), 'text/xml')

    def do_GET(self):  # the start page: the cart and the form that returns it to the buyer
        query = urlparse(self.path)
        session = sessions.get(parse_qs(query.query).get('session', [''])[0])
        if query.path != '/start' or session is None:
            return self.answer(404, 'No such punch-out session', 'text/plain')
        url, cookie, buyer = session
        rows = ''.join('<tr><td>%s</td><td>%s</td><td>%s</td><td>%d</td><td>%s</td></tr>'
                       % (html.escape(p), html.escape(d), html.escape(m), q, pr) for p, d, _, pr, _, m, _, q in CART)
        self.answer(200, '<!DOCTYPE html><html><head><title>Ixberia catalogue</title></head><body><h1>Your cart</h1>'
                    '<table><tr><th>Part</th><th>Description</th><th>Manufacturer</th><th>Quantity</th><th>Price</th></tr>%s</table>'
                    '<form method="post" action=%s><input type="hidden" name="cxml-urlencoded" value=%s />'
                    '<input type="submit" id="btnTransfer" value="Transfer cart" /></form></body></html>'
                    % (rows, quoteattr(url), quoteattr(order_message(cookie, buyer))), 'text/html')


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8094
    ThreadingHTTPServer(('127.0.0.1', port), Catalogue).serve_forever()
