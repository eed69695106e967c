#!/usr/bin/env python3
"""Stand-in for the factory's SFC web service (SOAP 1.1), which can't be had here.

Answers the four operations that melnolix.exe calls: CheckSSN_NEW, SfcTestResult_Upload,
SaveSSN_NEW and CartonWeight_Upload. It keeps what it is sent in memory, prints one line for each
call it accepts, and answers "PASS", or "FAIL" and a message, from what it holds.
Start: python3 stubs/sfc_service.py [port]   (127.0.0.1, default port 8081, any path)
"""
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape

NS = "http://tempuri.org/"
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"'
            ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
            ' xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>%s</soap:Body></soap:Envelope>')

results = {}   # sn -> [(station, item, value)] test items uploaded
weights = {}   # sn -> carton weight
saved = {}     # sn -> (station, ispass, failcode) last station result saved


def check_ssn_new(strSN, station):
    last = saved.get(strSN)
    if last and last[1].upper() != "PASS":
        return ["FAIL", "SN %s failed at station %s, fail code %s" % (strSN, last[0], last[2])]
    return ["PASS"]


def sfc_test_result_upload(strEventPoint, strSSN, testresult, testtime, testitem, testvalue, strScanner):
    if not testitem:
        return ["FAIL", "test item is empty"]
    results.setdefault(strSSN, []).append((strEventPoint, testitem, testvalue))
    return ["PASS"]


def save_ssn_new(strSSN, strEventPoint, strIspass, strFailcode, strScanner):
    saved[strSSN] = (strEventPoint, strIspass, strFailcode)
    return ["PASS"]


def carton_weight_upload(strSN, weight):
    if float(weight) <= 0:
        return ["FAIL", "weight %s is not above 0" % weight]
    weights[strSN] = float(weight)
    return ["PASS"]


OPERATIONS = {
    "CheckSSN_NEW": (check_ssn_new, "strSN"),
    "SfcTestResult_Upload": (sfc_test_result_upload, "strSSN"),
    "SaveSSN_NEW": (save_ssn_new, "strSSN"),
    "CartonWeight_Upload": (carton_weight_upload, "strSN"),
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        name = self.headers.get("SOAPAction", "").strip('"')[len(NS):]
        request = ET.fromstring(body).find(".//{%s}%s" % (NS, name)) if name in OPERATIONS else None
        if request is None:
            return self.reply(500, '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>'
                              'unknown operation: %s</faultstring></soap:Fault>' % escape(name))
        func, sn_name = OPERATIONS[name]
        args = {child.tag[len(NS) + 2:]: child.text or "" for child in request}
        print(name + " " + " ".join("%s=%s" % kv for kv in args.items()), flush=True)
        answer = func(**args) if args.get(sn_name) else ["FAIL", "SN is empty"]
        items = "".join('<anyType xsi:type="xsd:string">%s</anyType>' % escape(a) for a in answer)
        self.reply(200, '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
                   % (name, NS, name, items, name, name))

    def reply(self, status, content):
        data = (ENVELOPE % content).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8081
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
