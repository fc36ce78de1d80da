#!/usr/bin/env python3
"""Stand-in for the LorsaTix cloud server and the cloud PLCs behind it (the client side is RemoteLogin.POST,
RemoteFileSync2, FirmwareUpdater, RemotePLCinfo, ModifyNickName, MqttClientHub and RemoteAssistance in src/).

- Starts Debian's mosquitto on 127.0.0.1:8883 (plain MQTT 3.1.1, mosquitto.conf beside this file).
- HTTP on 127.0.0.1 (port 80 by default): form-urlencoded POSTs answered {code, msg, data}, code 1 = success, from
  cloud.json: /api/login, /api/device/list, /api/data/query, /api/device/nickname, /api/file/search, /api/inst/report,
  /telterex.app/yw=0x002 (device login), /telterex.app/yw=0x001 (update list), and GET /files/<name> (files/; the
  lists give each file's full URL).
- The cloud PLCs and remote-assistance devices on MQTT: subscribed to each online serial number and assistance number,
  they take {"type","token","from","cmd","data"} from a logged-in token; cmd 0x0000 carries a Modbus RTU frame, relayed
  to plcsim over Modbus TCP, its reply (RTU, with CRC) published to the "from" topic; 0x0003/0x0004 (assistance
  requests) and 0x0001 are acknowledged there; 0x4444 (the program disconnecting) needs no answer.
- At start it writes the IDE update package files/LorsaTix-1.1.0.0.zip: a notes file and More.exe, the installer
  stand-in that the update starts, built with Mono's mcs from More.cs beside this file.
Usage: python3 stubs/Cloud/cloud.py [--port 80] [--plcsim 127.0.0.1:2020]
"""
import base64, datetime, json, os, secrets, signal, socket, struct, subprocess, sys, tempfile, threading, zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = json.load(open(os.path.join(HERE, 'cloud.json'), encoding='utf-8'))
tokens = {}                     # token -> user name (or device name)
lock = threading.Lock()


def opt(name, default):
    return sys.argv[sys.argv.index(name) + 1] if name in sys.argv else default


def reply(code, msg, data=None):
    return {'code': code, 'msg': msg, 'data': data}


def plcs_of(user):
    return [p for p in DATA['plcs'] if p['owner'] == user]


def file_info(entry, host):
    size = os.path.getsize(os.path.join(HERE, 'files', entry['file']))
    return {'id': entry['file'], 'name': entry['name'], 'type': entry.get('type', ''), 'size': str(size),
            'path': 'http://%s/files/%s' % (host, entry['file'])}


def api(path, f, host):
    user = tokens.get(f.get('token'))
    if path == '/api/login':
        u = next((u for u in DATA['users'] if u['user'] == f.get('user')), None)
        if u is None or u['password'] != f.get('password'):
            return reply(0, 'wrong user or password')
        token = secrets.token_hex(16)
        tokens[token] = u['user']
        return reply(1, 'ok', {'token': token, 'mobile': u['mobile']})
    if path == '/telterex.app/yw=0x002':
        if f.get('p0') not in DATA['devices']:
            return reply(0, 'unknown device')
        token = secrets.token_hex(16)
        tokens[token] = f['p0']
        return reply(1, 'ok', {'token': token, 'mobile': ''})
    if user is None:
        return reply(0, 'not logged in')
    if path == '/telterex.app/yw=0x001':
        return reply(1, 'ok', [file_info(e, host) for e in DATA['updates'].get(f.get('p2'), [])])
    if path == '/api/file/search':
        return reply(1, 'ok', [file_info(e, host) for e in DATA['files'].get(f.get('keyword'), [])])
    plc = next((p for p in plcs_of(user) if p['sn'] == f.get('sn', f.get('psn'))), None)
    if path == '/api/device/list':
        return reply(1, 'ok', [{k: p[k] for k in ('sn', 'rule', 'network', 'nickname', 'status')} for p in plcs_of(user)])
    if plc is None:
        return reply(0, 'no such PLC')
    if path == '/api/device/nickname':
        plc['nickname'] = f.get('nickname', '')
        return reply(1, 'ok')
    if path == '/api/inst/report':
        plc['reports'].append({'time': datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'),
                               'data': f.get('ins', '').encode('latin-1', 'replace').hex(' ')})
        return reply(1, 'ok')
    if path == '/api/data/query':
        since = datetime.datetime.now() - datetime.timedelta(days=int(f.get('time_range') or 1))
        return reply(1, 'ok', [r for r in plc['reports'] if r['time'] >= since.strftime('%Y-%m-%d %H:%M:%S')])
    return None


class Http(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'       # keep-alive, as the program's HttpWebRequest expects

    def send(self, status, body, ctype):
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        with lock:
            r = api(self.path, dict(parse_qsl(body, keep_blank_values=True)), self.headers['Host'])
        if r is None:
            return self.send(404, b'not found', 'text/plain')
        self.send(200, json.dumps(r, ensure_ascii=False).encode('utf-8'), 'application/json; charset=utf-8')

    def do_GET(self):
        name = self.path[len('/files/'):]
        path = os.path.join(HERE, 'files', name)
        if not self.path.startswith('/files/') or '/' in name or not os.path.isfile(path):
            return self.send(404, b'not found', 'text/plain')
        self.send(200, open(path, 'rb').read(), 'application/octet-stream')


def crc16(b):
    crc = 0xFFFF
    for x in b:
        crc ^= x
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


class Mqtt:
    """MQTT 3.1.1 client (QoS 0) of the cloud PLCs and assistance devices."""
    def __init__(self, host, port, client_id=b'lorsatix-cloud-stand-in'):
        self.s = socket.create_connection((host, port))
        self.packet(0x10, b'\x00\x04MQTT\x04\x02\x00\x00' + struct.pack('>H', len(client_id)) + client_id)
        self.read()
        self.wlock = threading.Lock()

    def packet(self, head, body):
        n, rem = len(body), b''
        while True:
            rem += bytes([(n % 128) | (0x80 if n >= 128 else 0)])
            n //= 128
            if n == 0:
                break
        self.s.sendall(bytes([head]) + rem + body)

    def exact(self, n):
        b = b''
        while len(b) < n:
            c = self.s.recv(n - len(b))
            if not c:
                raise EOFError('broker closed the link')
            b += c
        return b

    def read(self):
        head, n, shift = self.exact(1)[0], 0, 0
        while True:
            c = self.exact(1)[0]
            n += (c & 0x7F) << shift
            shift += 7
            if c < 128:
                return head, self.exact(n)

    def subscribe(self, topics):
        body = b'\x00\x01' + b''.join(struct.pack('>H', len(t.encode())) + t.encode() + b'\x00' for t in topics)
        self.packet(0x82, body)

    def publish(self, topic, payload):
        t = topic.encode('utf-8')
        with self.wlock:
            self.packet(0x30, struct.pack('>H', len(t)) + t + payload)


class Plcsim:
    """Modbus TCP link to plcsim: an RTU frame in, the RTU reply (with CRC) out."""
    def __init__(self, addr):
        self.addr, self.s, self.tid = addr, None, 0

    def exact(self, n):
        b = b''
        while len(b) < n:
            c = self.s.recv(n - len(b))
            if not c:
                raise EOFError('plcsim closed the link')
            b += c
        return b

    def relay(self, frame):
        if len(frame) < 4 or crc16(frame[:-2]) != frame[-2:]:
            return None
        for _ in range(2):
            try:
                if self.s is None:
                    host, port = self.addr.split(':')
                    self.s = socket.create_connection((host, int(port)), timeout=2)
                self.tid = (self.tid + 1) & 0xFFFF
                pdu = frame[1:-2]
                self.s.sendall(struct.pack('>HHHB', self.tid, 0, len(pdu) + 1, frame[0]) + pdu)
                tid, _, n, unit = struct.unpack('>HHHB', self.exact(7))
                rtu = bytes([unit]) + self.exact(n - 1)
                return rtu + crc16(rtu)
            except (OSError, EOFError):
                if self.s:
                    self.s.close()
                self.s = None
        return None


def devices(mqtt, sim):
    online = [p['sn'] for p in DATA['plcs'] if p['network'] == 'Adsl'] + DATA['assist']
    mqtt.subscribe(online)
    while True:
        head, body = mqtt.read()
        if head >> 4 != 3:
            continue
        n = struct.unpack('>H', body[:2])[0]
        topic, payload = body[2:2 + n].decode('utf-8'), body[2 + n:]
        try:
            m = json.loads(payload.decode('utf-8'))
            if m.get('token') not in tokens or not m.get('from'):
                continue
            data = base64.b64decode(m.get('data') or '')
            if m['cmd'] == '0x0000':
                out = sim.relay(data)
                if out is None:
                    continue
            elif m['cmd'] in ('0x0001', '0x0003', '0x0004') and topic in DATA['assist']:
                out = data
            else:
                continue
            msg = {'type': m.get('type', 0), 'token': m['token'], 'from': topic, 'cmd': m['cmd'],
                   'data': base64.b64encode(out).decode()}
            mqtt.publish(m['from'], json.dumps(msg).encode('utf-8'))
        except (ValueError, KeyError) as e:
            print('cloud: message on', topic, 'ignored:', e, flush=True)


def build_update():
    with tempfile.TemporaryDirectory() as tmp:
        exe = os.path.join(tmp, 'More.exe')
        subprocess.run(['mcs', '-out:' + exe, os.path.join(HERE, 'More.cs')], check=True)
        with zipfile.ZipFile(os.path.join(HERE, 'files', 'LorsaTix-1.1.0.0.zip'), 'w') as z:
            z.writestr('notes.txt', 'LorsaTix 1.1.0.0 (stand-in update package)\n')
            z.write(exe, 'More.exe')


def main():
    build_update()
    now = datetime.datetime.now()
    for p in DATA['plcs']:
        for r in p.setdefault('reports', []):
            r['time'] = (now - datetime.timedelta(days=r.pop('days_ago'), hours=1)).strftime('%Y-%m-%d %H:%M:%S')
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    broker = subprocess.Popen(['mosquitto', '-c', os.path.join(HERE, 'mosquitto.conf')])
    try:
        for _ in range(50):
            try:
                mqtt = Mqtt('127.0.0.1', 8883)
                break
            except OSError:
                threading.Event().wait(0.1)
        else:
            sys.exit('cloud: no broker on 127.0.0.1:8883')
        sim = Plcsim(opt('--plcsim', '127.0.0.1:2020'))
        threading.Thread(target=devices, args=(mqtt, sim), daemon=True).start()
        port = int(opt('--port', '80'))
        print('cloud: http://127.0.0.1:%d, MQTT 127.0.0.1:8883, PLCs relayed to plcsim %s' % (port, sim.addr), flush=True)
        ThreadingHTTPServer(('127.0.0.1', port), Http).serve_forever()
    finally:
        broker.terminate()
        broker.wait()


if __name__ == '__main__':
    main()
