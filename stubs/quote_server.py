#!/usr/bin/env python3
"""Stand-in for the quote server that StockQuote asks, which can't be had here.
Run: python3 stubs/quote_server.py PORT; the caller reaches it as an HTTP proxy on
127.0.0.1:PORT. GET /d/quotes.csv?s=SYMBOL&f=... gets that symbol's line of quotes.csv
beside this file, or the symbol followed by N/A fields when it holds none."""
import os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

QUOTES = os.path.join(os.path.dirname(os.path.abspath(__file__)), "quotes.csv")


class QuoteHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        # As a proxy, the request line holds the whole URL.
        url = urlsplit(self.path)
        if url.path != "/d/quotes.csv":
            self.send_error(404)
            return
        symbol = parse_qs(url.query).get("s", [""])[0]
        with open(QUOTES) as quotes:
            rows = [row for row in quotes if row.split(",")[0] == '"%s"' % symbol]
        row = rows[0] if rows else '"%s",N/A,"N/A","N/A",N/A,N/A,N/A,N/A,N/A\n' % symbol
        body = row.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/csv")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), QuoteHandler).serve_forever()
