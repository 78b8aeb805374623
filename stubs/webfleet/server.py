#!/usr/bin/env python3
# Stand-in for the WEBFLEET trip-and-time reporting SOAP service ("tripAndTimeReporting", SOAP 1.1 over
# HTTP, basicHttpBinding), which can't be reached from here. It answers the operations that
# BraraRio.TomTomService.TOTomTomService calls -- showWorkingTimes, showIOReport, showTripSummaryReport and
# showTripReport -- from a JSON data file, filtering by the request's login, date range and ids.
#
#   python3 stubs/webfleet/server.py --port PORT --data FILE     (port 0 = a free port; prints "listening on PORT")
#
# Data file: {"accounts": [{"accountName", "userName", "password"}], "objects": {objectNo: {"uid", "name"}},
#   "drivers": {driverNo: {"code", "name"}}, "workingTimes": [...], "ioReport": [...], "trips": [...]};
#   each entry has "start"/"end" (ISO times) and "objectNo"/"driverNo"; see the tests' webfleet-data.json.
import argparse
import json
import re
import sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree as ET
from xml.sax.saxutils import escape

SERVICES = "http://connect.webfleet.tomtomwork.com/services"
TRANSFER = "http://connect.webfleet.tomtomwork.com/transfer"
TOUR = "http://connect.webfleet.tomtomwork.com/transfer/tour"
DATA = {}


def local(tag):
    return tag.rsplit("}", 1)[-1]


def child(elem, name):
    for c in (elem if elem is not None else []):
        if local(c.tag) == name:
            return c
    return None


def text(elem, name):
    c = child(elem, name)
    return c.text if c is not None and c.text else None


def parse_time(value):
    if value is None:
        return None
    value = re.sub(r"(\.\d{6})\d+", r"\1", value.replace("Z", "+00:00"))
    t = datetime.fromisoformat(value)
    return t.astimezone().replace(tzinfo=None) if t.tzinfo else t


def el(name, value):
    return "" if value is None else "<%s>%s</%s>" % (name, escape(str(value)), name)


def obj(object_no):
    o = DATA.get("objects", {}).get(object_no, {})
    return '<object objectNo="%s" objectUid="%s">%s</object>' % (
        escape(object_no), escape(o.get("uid", "")), el("objectName", o.get("name")))


def driver(driver_no):
    d = DATA.get("drivers", {}).get(driver_no, {})
    return el("driverCode", d.get("code")) + el("driverNo", driver_no) + el("driverName", d.get("name"))


def positions(start, end, start_pos, end_pos):
    return "<startAndEndPositions>%s%s%s%s</startAndEndPositions>" % (
        el("startTime", start), el("startPosText", start_pos), el("endTime", end), el("endPosText", end_pos))


def select(entries, param):
    """Entries whose start lies in [fromDateTime, untilDateTime) and whose ids match the request's."""
    von, bis = parse_time(text(param, "fromDateTime")), parse_time(text(param, "untilDateTime"))
    result = []
    for e in entries:
        start = parse_time(e["start"])
        if (von and start < von) or (bis and start >= bis):
            continue
        if any(text(param, k) and text(param, k) != e.get(k) for k in ("driverNo", "objectNo")):
            continue
        result.append(e)
    return sorted(result, key=lambda e: parse_time(e["start"]))


def data(ns, type_name, body):
    return '<data xmlns:t="%s" xsi:type="t:%s">%s</data>' % (ns, type_name, body)


def working_times(param):
    return [data(TRANSFER, "WorkingTime", el("workingTimeId", w["id"]) + obj(w["objectNo"]) + driver(w["driverNo"])
                 + el("workState", w["workState"]) + positions(w["start"], w["end"], w.get("startPos"), w.get("endPos")))
            for w in select(DATA.get("workingTimes", []), param)]


def io_report(param):
    return [data(TOUR, "UsageTime", obj(u["objectNo"]) + positions(u["start"], u["end"], u.get("startPos"), u.get("endPos"))
                 + el("duration", int((parse_time(u["end"]) - parse_time(u["start"])).total_seconds()))
                 + el("distance", u["distance"]) + driver(u["driverNo"]) + el("pauseTime", u.get("pauseTime", 0)))
            for u in select(DATA.get("ioReport", []), param)]


def trip_summary(param):
    per_object = {}
    for t in select(DATA.get("trips", []), param):
        per_object.setdefault(t["objectNo"], []).append(t)
    return [data(TRANSFER, "TripSummary", obj(no) + positions(ts[0]["start"], ts[-1]["end"], ts[0].get("startPos"),
                                                              ts[-1].get("endPos"))
                 + el("fuelUsage", round(sum(t["fuelUsage"] for t in ts), 3)))
            for no, ts in sorted(per_object.items())]


def trip_report(param):
    return [data(TRANSFER, "ReportedTrip", el("tripId", t["tripId"]) + obj(t["objectNo"]) + driver(t["driverNo"])
                 + el("tripMode", t["tripMode"]) + positions(t["start"], t["end"], t.get("startPos"), t.get("endPos"))
                 + el("distance", t["distance"]) + el("fuelUsage", t["fuelUsage"]))
            for t in select(DATA.get("trips", []), param)]


OPERATIONS = {"showWorkingTimes": working_times, "showIOReport": io_report,
              "showTripSummaryReport": trip_summary, "showTripReport": trip_report}


def answer(op, request):
    auth = child(request, "aParm")
    user, account = text(auth, "userName"), text(auth, "accountName")
    known = any(a["accountName"] == account and a["userName"] == user and a["password"] == text(auth, "password")
                for a in DATA.get("accounts", []))
    if not known:
        return 8, "authentication failed", ['<errors><code>8</code><message>user {0} of account {1} not known or '
                                            'wrong password</message>%s%s</errors>'
                                            % (el("ids", user or ""), el("ids", account or ""))]
    if op not in OPERATIONS:
        return 9, "operation %s not supported by this stand-in" % op, []
    param = next((c for c in request if local(c.tag) not in ("aParm", "gParm")), None)
    return 0, "", OPERATIONS[op](param)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            envelope = ET.fromstring(body)
            request = list(child(envelope, "Body"))[0]
            op = local(request.tag)
            code, message, items = answer(op, request)
            result = el("statusCode", code) + el("statusMessage", message) + "".join(items)
            reply = ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/" '
                     'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"><s:Body>'
                     '<o:%sResponse xmlns:o="%s"><return>%s</return></o:%sResponse></s:Body></s:Envelope>'
                     % (op, SERVICES, result, op))
            status = 200
        except Exception as exc:  # malformed request: SOAP fault
            reply = ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><s:Fault>'
                     '<faultcode>s:Client</faultcode><faultstring>%s</faultstring></s:Fault></s:Body></s:Envelope>'
                     % escape(repr(exc)))
            status = 500
        out = reply.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        pass


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=0)
    parser.add_argument("--data", required=True)
    args = parser.parse_args()
    with open(args.data, encoding="utf-8") as f:
        DATA.update(json.load(f))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    sys.exit(main())
