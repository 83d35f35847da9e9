#!/usr/bin/env python3
"""Stand-in for the Bible web service (a server that cannot be had here): a small HTTP server on
127.0.0.1 answering passages from the public-domain text in bible_kjv.txt beside it (King James
Version: Exodus 15, Psalm 23, Galatians 3 and John 3:14-17).

GET /versions                          -> ["KJV"]
GET /passage?ref=Gal 3:2-8&version=KJV -> {"reference", "version", "verses": [{"verse", "text"}]}
A reference is a book (full name or any unambiguous beginning), a chapter and, optionally, a verse
or a verse range. An unknown book, chapter or verse answers 404.
Usage: python3 bible_service.py [port]   (default 8090)
"""
import json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

VERSION = "KJV"
verses = {}  # (book, chapter) -> [(verse number, text)]
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "bible_kjv.txt"), encoding="utf-8") as f:
    for line in f:
        ref, text = line.rstrip("\n").split("\t")
        book, place = ref.rsplit(" ", 1)
        chapter, verse = place.split(":")
        verses.setdefault((book, int(chapter)), []).append((int(verse), text))
books = sorted({book for book, _ in verses})


def find_book(name):
    key = re.sub(r"[\s.]", "", name).lower()
    exact = [b for b in books if b.lower().replace(" ", "") == key]
    matches = exact or [b for b in books if b.lower().replace(" ", "").startswith(key)]
    return matches[0] if len(matches) == 1 else None


def passage(reference):
    m = re.fullmatch(r"\s*(.+?)\s+(\d+)(?::(\d+)(?:\s*-\s*(\d+))?)?\s*", reference)
    if not m:
        return None
    book = find_book(m.group(1))
    chapter = int(m.group(2))
    if book is None or (book, chapter) not in verses:
        return None
    first = int(m.group(3)) if m.group(3) else 1
    last = int(m.group(4)) if m.group(4) else (first if m.group(3) else 999)
    chosen = [(v, t) for v, t in verses[(book, chapter)] if first <= v <= last]
    if not chosen:
        return None
    place = f"{book} {chapter}" if not m.group(3) else f"{book} {chapter}:{first}" + (f"-{chosen[-1][0]}" if len(chosen) > 1 else "")
    return {"reference": place, "version": VERSION,
            "verses": [{"verse": f"{chapter}:{v}", "text": t} for v, t in chosen]}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path == "/versions":
            self.answer(200, [VERSION])
        elif url.path == "/passage" and query.get("version", [VERSION])[0] in ("", VERSION):
            found = passage(query.get("ref", [""])[0])
            self.answer(200, found) if found else self.answer(404, {"error": "passage not found"})
        else:
            self.answer(404, {"error": "not found"})

    def answer(self, status, body):
        data = json.dumps(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8090), Handler).serve_forever()
