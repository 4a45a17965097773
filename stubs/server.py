#!/usr/bin/env python3
"""Stand-in for the ISP's servers, on 127.0.0.1 only (port 8077, as stubs/config.dat names it).

GET  /export_channels.php   the channel list (kanaly.xml beside this file)
GET  /export_epg.php        the programme guide (epg.xml beside this file)
GET  /media/NAME.wav        a WAV tone made from NAME, 120 s, sent at 4x its rate; HTTP Range is
                            honoured so seeking works
POST /stat_*.php            recorded, one line each, in stats.log
Every request is logged in server.log. Both logs go to the folder given as the first argument
(default: the current folder).
"""
import http.server, math, os, re, struct, sys, time, zlib

HERE = os.path.dirname(os.path.abspath(__file__))
LOGS = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else '.')
RATE, SECONDS = 8000, 120
FILES = {'/export_channels.php': 'kanaly.xml', '/export_epg.php': 'epg.xml'}
cache = {}


def tone(name):
    if name not in cache:
        freq = 220 + zlib.crc32(name.encode()) % 660
        step = 2 * math.pi * freq / RATE
        period = [int(128 + 100 * math.sin(i * step)) for i in range(RATE)]
        data = bytes(period) * SECONDS
        cache[name] = b'RIFF' + struct.pack('<I', 36 + len(data)) + b'WAVEfmt ' + struct.pack(
            '<IHHIIHH', 16, 1, 1, RATE, RATE, 1, 8) + b'data' + struct.pack('<I', len(data)) + data
    return cache[name]


def log(file, line):
    with open(os.path.join(LOGS, file), 'a', encoding='utf-8') as f:
        f.write(time.strftime('%Y-%m-%d %H:%M:%S ') + line + '\n')


class Handler(http.server.BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        rng = getattr(self, 'headers', None) and self.headers.get('Range')
        log('server.log', fmt % args + (' Range: ' + rng if rng else ''))

    def send(self, code, body, ctype, headers=()):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        for h in headers:
            self.send_header(*h)
        self.end_headers()
        try:
            # Media goes out at four times its own rate, as a stream does, so that a seek past
            # what the player holds asks for a new range.
            for i in range(0, len(body) if self.command != 'HEAD' else 0, RATE * 2):
                self.wfile.write(body[i:i + RATE * 2])
                if ctype == 'audio/wav':
                    time.sleep(0.5)
        except (BrokenPipeError, ConnectionResetError):
            pass  # the player closed the connection, e.g. to seek

    def do_GET(self):
        path = self.path.split('?')[0]
        if path in FILES:
            with open(os.path.join(HERE, FILES[path]), 'rb') as f:
                return self.send(200, f.read(), 'text/xml; charset=utf-8')
        m = re.fullmatch(r'/media/([\w.-]+)\.wav', path)
        if not m:
            return self.send(404, b'not found', 'text/plain')
        wav = tone(m.group(1))
        rng = re.fullmatch(r'bytes=(\d+)-(\d*)', self.headers.get('Range', ''))
        if not rng:
            return self.send(200, wav, 'audio/wav', [('Accept-Ranges', 'bytes')])
        start = int(rng.group(1))
        end = min(int(rng.group(2) or len(wav) - 1), len(wav) - 1)
        if start >= len(wav):
            return self.send(416, b'', 'audio/wav', [('Content-Range', 'bytes */%d' % len(wav))])
        self.send(206, wav[start:end + 1], 'audio/wav',
                  [('Accept-Ranges', 'bytes'), ('Content-Range', 'bytes %d-%d/%d' % (start, end, len(wav)))])

    do_HEAD = do_GET

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8', 'replace')
        if not self.path.startswith('/stat_'):
            return self.send(404, b'not found', 'text/plain')
        log('stats.log', self.path + ' ' + body)
        self.send(200, b'OK', 'text/plain')


if __name__ == '__main__':
    http.server.ThreadingHTTPServer(('127.0.0.1', 8077), Handler).serve_forever()
