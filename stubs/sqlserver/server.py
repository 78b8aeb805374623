#!/usr/bin/env python3
# Stand-in for Microsoft SQL Server, which can't run here. It speaks the part of TDS 7.4 that
# System.Data.SqlClient (Mono) uses: pre-login without encryption, login, SQL batches, RPC
# (sp_executesql and named stored procedures with output parameters), scalar functions of the
# schema, transactions, errors and
# result sets. Each statement is translated from the T-SQL the project uses to SQLite and run
# there (Python's sqlite3); the answers are what SQLite computed.
#   python3 server.py --port PORT --schema db/schema.sql [--db FILE]
# Port 0 picks a free port; "listening on PORT" is printed once ready. Without --db the data
# lives in a temporary file for this run only; with --db it stays, and the schema adds only
# what is missing.
import argparse, atexit, calendar, datetime as dt, decimal, os, re, shutil, signal, socket, sqlite3
import struct, sys, tempfile, threading, uuid

COLL = b'\x09\x04\xd0\x00\x34'
PROCS, DBPATH, TXIDS, LAST = {}, None, iter(range(1, 1 << 62)), threading.local()


class TdsError(Exception):
    def __init__(self, num, msg):
        Exception.__init__(self, msg)
        self.num, self.msg = num, msg


class Ret(Exception):
    pass

# ------------------------------------------------------------------ T-SQL tokens and translation
TOKRE = re.compile(r"(\s+|--[^\n]*|/\*.*?\*/)|([Nn]?'(?:[^']|'')*')|\[([^\]]*)\]|\"([^\"]*)\"|(@@?\w+)|"
                   r"(\d+\.?\d*(?:[eE][-+]?\d+)?|\.\d+)|([^\W\d]\w*|#\w+)|(<>|!=|<=|>=|\|\||.)", re.S)
KINDS = (('str', 2), ('qid', 3), ('qid', 4), ('var', 5), ('num', 6), ('id', 7), ('op', 8))
STARTERS = {'SELECT', 'INSERT', 'UPDATE', 'DELETE', 'SET', 'DECLARE', 'IF', 'ELSE', 'BEGIN', 'END', 'RETURN',
            'EXEC', 'EXECUTE', 'CREATE', 'DROP', 'ALTER', 'PRINT', 'COMMIT', 'ROLLBACK', 'TRUNCATE', 'USE'}


def tokenize(sql):
    return [next((k, m.group(g)) for k, g in KINDS if m.group(g) is not None)
            for m in TOKRE.finditer(sql) if not m.group(1)]


def kw(x):
    return x[1].upper() if x[0] == 'id' else ''


def lname(x):
    return x[1].lower() if x[0] in ('id', 'qid') else ''


def close_of(t, i):  # index of the bracket that closes t[i] == '('
    d = 0
    for j in range(i, len(t)):
        d += {'(': 1, ')': -1}.get(t[j][1], 0) if t[j][0] == 'op' else 0
        if d == 0:
            return j
    raise TdsError(102, "Incorrect syntax near '('.")


def split_top(t, sep):  # split at sep (',' or a keyword) outside brackets
    parts, d = [[]], 0
    for x in t:
        d += {'(': 1, ')': -1}.get(x[1], 0) if x[0] == 'op' else 0
        if d == 0 and (x[1] == sep if sep == ',' else kw(x) == sep):
            parts.append([])
        else:
            parts[-1].append(x)
    return parts


def tr(t, used):
    """One T-SQL statement (tokens) as SQLite text; variables become :v_name (names go into used)."""
    out, i, limit = [], 0, None
    while i < len(t):
        (k, x), u = t[i], kw(t[i])
        nx = t[i + 1] if i + 1 < len(t) else ('', '')
        if lname(t[i]) in ('dbo', 'main') and nx[1] == '.':  # schema prefixes: one SQLite schema
            i += 2
            continue
        if k == 'str':
            out.append(x[1:] if x[0] in 'nN' else x)
        elif k == 'qid':
            out.append('"%s"' % x.replace('"', '""'))
        elif k == 'var':
            n = x[1:].lower()
            out.append({'@identity': 'last_insert_rowid()', '@rowcount': 'changes()'}.get(n, ':v_' + n))
            used.update([n] if n[0] != '@' else [])
        elif u in ('SCOPE_IDENTITY', 'GETDATE') and nx[1] == '(':
            out.append('last_insert_rowid()' if u == 'SCOPE_IDENTITY' else '(getdate())')
            i = close_of(t, i + 1) + 1
            continue
        elif u in ('DATEADD', 'DATEDIFF', 'DATEPART') and nx[1] == '(' and i + 2 < len(t):  # datepart word -> string
            out.append("tsql_%s('%s'" % (u.lower(), t[i + 2][1]))
            i += 3
            continue
        elif u == 'ISNULL' and nx[1] == '(':
            out.append('ifnull')
        elif u in ('CONVERT', 'CAST') and nx[1] == '(':
            j = close_of(t, i + 1)
            parts = split_top(t[i + 2:j], 'AS' if u == 'CAST' else ',')
            typ, args = (parts[-1], [sum(parts[:-1], [])]) if u == 'CAST' else (parts[0], parts[1:])
            out.append("tsql_convert('%s', %s)" % (''.join(y for _, y in typ).lower(), ', '.join(tr(a, used) for a in args)))
            i = j + 1
            continue
        elif u == 'TOP':  # TOP n -> LIMIT n at the end of the statement
            j = close_of(t, i + 1) if nx[1] == '(' else i + 1
            limit, i = tr(t[i + 2:j], used) if nx[1] == '(' else nx[1], j + 1
            if i < len(t) and kw(t[i]) == 'PERCENT':
                limit, i = None, i + 1
            continue
        elif x == '+' and k == 'op' and ((i and t[i - 1][0] == 'str') or nx[0] == 'str'):
            out.append('||')
        elif u == 'MAX' and i and t[i - 1][1] == '(' and nx[1] == ')':  # nvarchar(max)
            out.append('-1')
        elif u in ('ON', 'TEXTIMAGE_ON') and nx[0] == 'qid' and nx[1].upper() == 'PRIMARY':
            i += 2
            continue
        elif u == 'WITH' and nx[1] == '(' and i + 2 < len(t) and kw(t[i + 2]) == 'NOLOCK':
            i = close_of(t, i + 1) + 1
            continue
        elif u not in ('CLUSTERED', 'NONCLUSTERED'):
            out.append(x)
        i += 1
    return ' '.join(out) + (' LIMIT ' + limit if limit else '')


def create_table(t):
    """IDENTITY column -> INTEGER PRIMARY KEY AUTOINCREMENT; text columns compare without case."""
    o = next(i for i, x in enumerate(t) if x[1] == '(')
    c = close_of(t, o)
    items, ident = split_top(t[o + 1:c], ','), None
    for n, it in enumerate(items):
        if len(it) < 2 or kw(it[0]) in ('CONSTRAINT', 'PRIMARY', 'UNIQUE', 'FOREIGN', 'CHECK'):
            continue
        j = close_of(it, 2) + 1 if len(it) > 2 and it[2][1] == '(' else 2
        rest = it[j:]
        if any(kw(x) == 'IDENTITY' for x in rest):
            ident, r, m = it[0][1].lower(), [], 0
            while m < len(rest):
                if kw(rest[m]) == 'IDENTITY':
                    m = close_of(rest, m + 1) + 1 if m + 1 < len(rest) and rest[m + 1][1] == '(' else m + 1
                elif kw(rest[m]) == 'PRIMARY':
                    m += 2
                else:
                    r.append(rest[m])
                    m += 1
            items[n] = [it[0]] + [('id', x) for x in ('INTEGER', 'PRIMARY', 'KEY', 'AUTOINCREMENT')] + r
        elif it[1][1].lower() in ('char', 'varchar', 'nchar', 'nvarchar', 'text', 'ntext'):
            items[n] = it[:j] + [('id', 'COLLATE'), ('id', 'NOCASE')] + rest
    for n, it in enumerate(items):  # the table's own PRIMARY KEY on the identity column goes
        ks = [kw(x) for x in it]
        if ident and ks and ks[0] in ('CONSTRAINT', 'PRIMARY') and 'PRIMARY' in ks:
            cols = [lname(x) for x in it[ks.index('PRIMARY') + 2:] if lname(x) not in ('', 'asc', 'desc', 'clustered', 'nonclustered')]
            items[n] = [] if cols == [ident] else [('id', 'UNIQUE') if k == 'PRIMARY' else x for x, k in zip(it, ks) if k != 'KEY']
    body = sum(([('op', ',')] + it for it in items if it), [])[1:]
    return exists_guard(t[:o], 1) + [('op', '(')] + body + t[c:]


def exists_guard(t, n):  # CREATE TABLE/INDEX/VIEW x -> ... IF NOT EXISTS x
    if 'EXISTS' in [kw(x) for x in t[:n + 5]]:
        return t
    return t[:n + 1] + [('id', 'IF'), ('id', 'NOT'), ('id', 'EXISTS')] + t[n + 1:]

# ------------------------------------------------------------------ values
DTFMTS = ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%dT%H:%M:%S.%f', '%Y-%m-%dT%H:%M:%S', '%Y-%m-%d %H:%M',
          '%Y-%m-%d', '%Y%m%d', '%Y%m%d %H:%M:%S', '%d.%m.%Y %H:%M:%S', '%d.%m.%Y %H:%M', '%d.%m.%Y',
          '%m/%d/%Y %H:%M:%S', '%m/%d/%Y %I:%M:%S %p', '%m/%d/%Y', '%H:%M:%S', '%H:%M')
ISODT = re.compile(r'^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$')
STYLES = {112: '%Y%m%d', 108: '%H:%M:%S', 104: '%d.%m.%Y', 103: '%d/%m/%Y', 101: '%m/%d/%Y', 120: '%Y-%m-%d %H:%M:%S'}


def to_dt(v, style=None):
    if isinstance(v, dt.datetime):
        return v
    if isinstance(v, (int, float)):
        return dt.datetime(1900, 1, 1) + dt.timedelta(days=v)
    s = str(v).strip()
    for f in (('%d/%m/%Y %H:%M:%S', '%d/%m/%Y') if style in (3, 103) else ()) + DTFMTS:
        try:
            return dt.datetime.strptime(s[:26] if '%f' in f else s, f)
        except ValueError:
            pass
    raise TdsError(241, 'Conversion failed when converting date and/or time from character string.')


def ticks(d):  # datetime: days since 1900 and 1/300 seconds, as SQL Server keeps it
    t = round((d.hour * 3600 + d.minute * 60 + d.second + d.microsecond / 1e6) * 300)
    return (d.date() - dt.date(1900, 1, 1)).days + t // 25920000, t % 25920000


def iso(d):
    days, t = ticks(d)
    d = dt.datetime(1900, 1, 1) + dt.timedelta(days=days, milliseconds=round(t * 10 / 3))
    return d.strftime('%Y-%m-%d %H:%M:%S.') + '%03d' % (d.microsecond // 1000)


def num(v):
    return float(str(v).replace(',', '.'))


def tsql_convert(typ, v, style=None):
    if v is None:
        return None
    base, n = re.match(r'\w+', typ).group(0), re.search(r'\((\d+)', typ)
    try:
        if base in ('datetime', 'smalldatetime', 'date', 'datetime2'):
            return iso(to_dt(v, style))
        if base in ('int', 'bigint', 'smallint', 'tinyint', 'bit'):
            return (int(num(v)) != 0) * 1 if base == 'bit' else int(num(v))
        if base in ('decimal', 'numeric', 'money', 'float', 'real'):
            return num(v)
    except ValueError:
        raise TdsError(245, "Conversion failed when converting the value '%s' to data type %s." % (v, base))
    if style in STYLES:
        try:
            v = to_dt(v).strftime(STYLES[style])
        except TdsError:
            pass
    s = v if isinstance(v, str) else repr(v) if isinstance(v, float) else str(v)
    return s[:int(n.group(1))] if n else s


PARTS = (('year', 'yy yyyy'), ('quarter', 'qq q'), ('month', 'mm m'), ('dayofyear', 'dy y'), ('day', 'dd d'),
         ('week', 'wk ww'), ('weekday', 'dw'), ('hour', 'hh'), ('minute', 'mi n'), ('second', 'ss s'))


def part(p):
    return next(f for f, a in PARTS if p.lower() == f or p.lower() in a.split())


def dateadd(p, n, d):
    if d is None or n is None:
        return None
    d, p, n = to_dt(d), part(p), int(num(n))
    if p in ('year', 'quarter', 'month'):
        m = d.month - 1 + n * {'year': 12, 'quarter': 3, 'month': 1}[p]
        y, m = d.year + m // 12, m % 12 + 1
        return iso(d.replace(year=y, month=m, day=min(d.day, calendar.monthrange(y, m)[1])))
    return iso(d + dt.timedelta(**{{'week': 'weeks', 'hour': 'hours', 'minute': 'minutes', 'second': 'seconds'}.get(p, 'days'): n}))


def datediff(p, a, b):  # number of part boundaries crossed from a to b
    if a is None or b is None:
        return None
    a, b, p = to_dt(a), to_dt(b), part(p)
    if p in ('year', 'quarter', 'month'):
        q = {'year': 12, 'quarter': 3, 'month': 1}[p]
        return (b.year * 12 + b.month - 1) // q - (a.year * 12 + a.month - 1) // q
    if p == 'week':
        return ((b.date() - a.date()).days + (a.weekday() + 1) % 7 - (b.weekday() + 1) % 7) // 7
    u = {'hour': 3600, 'minute': 60, 'second': 1}.get(p, 86400)
    return int((b - dt.datetime(1900, 1, 1)).total_seconds() // u - (a - dt.datetime(1900, 1, 1)).total_seconds() // u)


def datepart(p, d):
    if d is None:
        return None
    d = to_dt(d)
    return {'year': d.year, 'quarter': (d.month - 1) // 3 + 1, 'month': d.month, 'dayofyear': d.timetuple().tm_yday,
            'day': d.day, 'week': int(d.strftime('%U')) + 1, 'weekday': (d.weekday() + 1) % 7 + 1, 'hour': d.hour,
            'minute': d.minute, 'second': d.second}[part(p)]


def to_sqlite(v):
    if isinstance(v, dt.datetime):
        return iso(v)
    if isinstance(v, decimal.Decimal):
        return int(v) if v == v.to_integral_value() else float(v)
    return int(v) if isinstance(v, bool) else v


def kind_of(decl):
    """Declared SQL type -> kind: ('int', bytes) ('bit',) ('float', bytes) ('dec', p, s) ('dt',) ('str', n) ('bin', n); n -1 = max."""
    d = decl.lower()
    m = re.match(r'\s*(\w+)', d)
    base, nums = m.group(1) if m else '', [int(x) for x in re.findall(r'-?\d+', d)]
    if base in ('int', 'integer', 'smallint', 'tinyint', 'bigint'):
        return ('int', {'bigint': 8, 'smallint': 2, 'tinyint': 1}.get(base, 4))
    if base in ('bit', 'float', 'real', 'double'):
        return ('bit',) if base == 'bit' else ('float', 4 if base == 'real' else 8)
    if base in ('decimal', 'numeric', 'money', 'smallmoney'):
        return ('dec', 19, 4) if 'money' in base else ('dec',) + tuple((nums + [18, 0])[:2] if len(nums) != 1 else (nums[0], 0))
    if base in ('datetime', 'smalldatetime', 'date', 'datetime2'):
        return ('dt',)
    n = nums[0] if nums and 0 < nums[0] <= (8000 if 'bin' in base else 4000) else -1 if nums or base in ('text', 'ntext', 'image') else 4000
    return ('bin' if base in ('binary', 'varbinary', 'image', 'blob') else 'str', n)


def infer(vals):  # kind of a computed column, from its values
    nn = [v for v in vals if v is not None]
    if any(isinstance(v, str) for v in nn):
        return ('dt',) if all(isinstance(v, str) and ISODT.match(v) for v in nn) else ('str', 4000)
    if any(isinstance(v, float) for v in nn):
        return ('float', 8)
    if any(isinstance(v, int) for v in nn):
        return ('int', 4 if all(-2 ** 31 <= v < 2 ** 31 for v in nn if isinstance(v, int)) else 8)
    return ('bin', -1) if nn else ('str', 4000)

# ------------------------------------------------------------------ TDS encoding
FIXED = {('int', 1): 0x30, ('int', 2): 0x34, ('int', 4): 0x38, ('int', 8): 0x7f, ('bit',): 0x32, ('float', 4): 0x3b,
         ('float', 8): 0x3e, ('dt',): 0x3d}


def bvc(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def usvc(s):
    return struct.pack('<H', len(s)) + s.encode('utf-16-le')


def token(tok, body):
    return bytes([tok]) + struct.pack('<H', len(body)) + body


def envchange(typ, new, old):
    return token(0xe3, bytes([typ]) + new + old)


def done(tok, status, cmd, count):
    return bytes([tok]) + struct.pack('<HHQ', status, cmd, count)


def dec_size(p):
    return 5 if p <= 9 else 9 if p <= 19 else 13 if p <= 28 else 17


def typeinfo(k):
    if k[0] in ('str', 'bin'):
        n = 0xffff if k[1] < 0 else k[1] * (2 if k[0] == 'str' else 1)
        return (b'\xe7' if k[0] == 'str' else b'\xa5') + struct.pack('<H', n) + (COLL if k[0] == 'str' else b'')
    if k[0] == 'dec':
        return bytes([0x6a, dec_size(k[1]), k[1], k[2]])
    return {'bit': b'\x68\x01', 'dt': b'\x6f\x08'}.get(k[0]) or bytes([0x26 if k[0] == 'int' else 0x6d, k[1]])


def enc(k, v):
    """Value in the nullable wire form of kind k (fixed-length forms drop the first byte)."""
    t = k[0]
    if v is None:
        return (b'\xff' * 8 if k[1] < 0 else b'\xff\xff') if t in ('str', 'bin') else b'\0'
    try:
        if t in ('int', 'bit'):
            i = int(num({'true': 1, 'false': 0}.get(v.strip().lower(), v) if isinstance(v, str) else v))
            return b'\x01' + bytes([i != 0]) if t == 'bit' else bytes([k[1]]) + i.to_bytes(k[1], 'little', signed=k[1] > 1)
        if t == 'float':
            return b'\x08' + struct.pack('<d', num(v)) if k[1] == 8 else b'\x04' + struct.pack('<f', num(v))
        if t == 'dec':
            q = int((decimal.Decimal(str(v).replace(',', '.')) * 10 ** k[2]).to_integral_value(decimal.ROUND_HALF_UP))
            return bytes([dec_size(k[1]), q >= 0]) + abs(q).to_bytes(dec_size(k[1]) - 1, 'little')
        if t == 'dt':
            return b'\x08' + struct.pack('<iI', *ticks(to_dt(v)))
    except (ValueError, OverflowError, decimal.InvalidOperation):
        raise TdsError(245, "Conversion failed when converting the value '%s'." % v)
    if t == 'bin':
        b = bytes(v) if isinstance(v, (bytes, bytearray)) else str(v).encode()
    else:
        b = (v if isinstance(v, str) else repr(v) if isinstance(v, float) else str(v)).encode('utf-16-le')
    if k[1] >= 0:
        return struct.pack('<H', len(b)) + b
    return struct.pack('<Q', len(b)) + (struct.pack('<I', len(b)) + b if b else b'') + b'\0\0\0\0'  # PLP

# ------------------------------------------------------------------ TDS decoding (RPC parameters)


class Rd:
    def __init__(self, b, p=0):
        self.b, self.p = b, p

    def take(self, n):
        self.p += n
        return self.b[self.p - n:self.p]

    def u(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def bstr(self):
        return self.take(self.u('B') * 2).decode('utf-16-le')

    def plp(self):
        out = None if self.u('Q') == 0xffffffffffffffff else b''
        while out is not None:
            n = self.u('I')
            if not n:
                break
            out += self.take(n)
        return out


def read_param(r):
    """TYPE_INFO and value of one RPC parameter -> (kind, python value)."""
    t = r.u('B')
    if t in (0x26, 0x68, 0x6d, 0x6f, 0x24, 0x6e):  # INTN BITN FLTN DATETIMN GUID MONEYN
        mx, n = r.u('B'), r.u('B')
        raw = r.take(n)
        k = {0x26: ('int', mx), 0x68: ('bit',), 0x6d: ('float', mx), 0x6f: ('dt',), 0x24: ('str', 36), 0x6e: ('dec', 19, 4)}[t]
        if not n:
            return k, None
        if t == 0x24:
            return k, str(uuid.UUID(bytes_le=raw)).upper()
        if t == 0x6e:
            return k, decimal.Decimal(int.from_bytes(raw[4:] + raw[:4] if n == 8 else raw, 'little', signed=True)) / 10000
        if t == 0x6f:
            days, tk = struct.unpack('<iI' if n == 8 else '<HH', raw)
            return k, dt.datetime(1900, 1, 1) + dt.timedelta(days=days, milliseconds=round(tk * 10 / 3) if n == 8 else tk * 60000)
        if t == 0x6d:
            return k, struct.unpack('<d' if n == 8 else '<f', raw)[0]
        return k, raw[0] != 0 if t == 0x68 else int.from_bytes(raw, 'little', signed=n > 1)
    if t in (0x6a, 0x6c):  # DECIMALN NUMERICN
        _, p, s, n = r.u('B'), r.u('B'), r.u('B'), r.u('B')
        raw = r.take(n)
        m = int.from_bytes(raw[1:], 'little') if n else 0
        return ('dec', p, s), decimal.Decimal(m if raw[0] else -m).scaleb(-s) if n else None
    if t in (0x28, 0x29, 0x2a, 0x2b):  # DATEN TIMEN DATETIME2N DATETIMEOFFSETN
        s = r.u('B') if t != 0x28 else 0
        n = r.u('B')
        raw = r.take(n)
        tl = (3 if s < 3 else 4 if s < 5 else 5) if t != 0x28 else 0
        secs = int.from_bytes(raw[:tl], 'little') / 10 ** s if n else 0
        if t == 0x29:
            return ('str', 16), str(dt.timedelta(seconds=secs)) if n else None
        return ('dt',), dt.datetime(1, 1, 1) + dt.timedelta(days=int.from_bytes(raw[tl:tl + 3], 'little'), seconds=secs) if n else None
    if t in (0xa7, 0xaf, 0xe7, 0xef, 0xa5, 0xad):  # (N)VARCHAR (N)CHAR VARBINARY BINARY
        mx, chars = r.u('H'), t in (0xe7, 0xef)
        r.take(0 if t in (0xa5, 0xad) else 5)
        raw = r.plp() if mx == 0xffff else (lambda n: None if n == 0xffff else r.take(n))(r.u('H'))
        k = ('bin' if t in (0xa5, 0xad) else 'str', -1 if mx == 0xffff else (mx // 2 if chars else mx) or 1)
        return k, raw if raw is None or k[0] == 'bin' else raw.decode('utf-16-le' if chars else 'cp1252')
    raise TdsError(8009, 'Parameter type 0x%02x is not supported by the stand-in.' % t)

# ------------------------------------------------------------------ statements


def stmt_end(t, i, first):
    """Index where the simple statement from t[i] ends: ';' or the next statement's first word."""
    d = case = 0
    while i < len(t):
        x, k = t[i], kw(t[i])
        if x[0] == 'op' and x[1] in '()':
            d += 1 if x[1] == '(' else -1
        elif d == 0:
            if x[1] == ';':
                return i
            if k == 'CASE' or (k == 'END' and case):
                case += 1 if k == 'CASE' else -1
            elif k in STARTERS and not (k == 'ELSE' and case):
                p = kw(t[i - 1])
                if not ((k == 'SELECT' and (first == 'INSERT' or p in ('UNION', 'ALL', 'EXCEPT', 'INTERSECT')))
                        or (k == 'SET' and first == 'UPDATE') or (k == 'DROP' and first == 'ALTER')
                        or (k == 'IF' and p in ('TABLE', 'VIEW', 'PROCEDURE', 'PROC', 'INDEX'))):
                    return i
        i += 1
    return i


def parse_list(t, i, stop_end):
    res = []
    while i < len(t):
        if t[i][1] == ';':
            i += 1
        elif stop_end and kw(t[i]) == 'END':
            return res, i + 1
        else:
            st, i = parse_one(t, i)
            res.append(st)
    return res, i


def parse_one(t, i):
    k, k2 = kw(t[i]), (kw(t[i + 1]) if i + 1 < len(t) else '')
    if k == 'BEGIN' and k2 not in ('TRAN', 'TRANSACTION'):
        body, i = parse_list(t, i + 1, True)
        return ('block', body), i
    if k == 'IF':
        j = stmt_end(t, i + 1, 'IF')
        then, n = parse_one(t, j)
        while n < len(t) and t[n][1] == ';':
            n += 1
        els, n = parse_one(t, n + 1) if n < len(t) and kw(t[n]) == 'ELSE' else (None, n)
        return ('if', t[i + 1:j], then, els), n
    if k in ('CREATE', 'ALTER') and k2 in ('PROC', 'PROCEDURE', 'FUNCTION', 'OR'):
        return parse_proc(t, i)
    j = stmt_end(t, i + 1, k)
    return ('sql', t[i:j]), j


def parse_proc(t, i):
    """CREATE PROCEDURE name @p type [= default] [OUTPUT], ... AS body -> ('proc', name, params, body);
    CREATE FUNCTION name (@p type, ...) RETURNS type AS body -> ('func', name, params, body)."""
    while kw(t[i]) not in ('PROC', 'PROCEDURE', 'FUNCTION'):
        i += 1
    what = 'func' if kw(t[i]) == 'FUNCTION' else 'proc'
    i, name = i + 1, ''
    while i < len(t) and (t[i][0] in ('id', 'qid') or t[i][1] == '.') and kw(t[i]) != 'AS':
        name, i = t[i][1] if t[i][1] != '.' else name, i + 1
    a = i
    while kw(t[i]) != 'AS':
        i = (close_of(t, i) if t[i][1] == '(' else i) + 1
    ptoks = t[a + 1:close_of(t, a)] if i > a and t[a][1] == '(' else t[a:i]
    params = []
    for p in split_top(ptoks, ','):
        if p:
            ks = [kw(x) for x in p]
            eq = next((n for n, x in enumerate(p) if x[1] == '='), None)
            dflt = [x for x in p[eq + 1:] if kw(x) not in ('OUT', 'OUTPUT', 'READONLY')] if eq else None
            params.append((p[0][1][1:].lower(), dflt, 'OUT' in ks or 'OUTPUT' in ks))
    if i + 1 < len(t) and kw(t[i + 1]) == 'BEGIN':
        body, n = parse_one(t, i + 1)
        body = [body]
    else:
        body, n = parse_list(t, i + 1, False)
    return (what, name, params, body), n


def stmt_from(t):  # index of the FROM (or WHERE ...) that ends a SELECT list
    d = 0
    for i, x in enumerate(t):
        d += {'(': 1, ')': -1}.get(x[1], 0) if x[0] == 'op' else 0
        if d == 0 and i and kw(x) in ('FROM', 'WHERE', 'UNION', 'ORDER', 'GROUP'):
            return i
    return len(t)


def udf(f):  # a conversion error inside SQLite keeps its SQL Server number and text
    def call(*a):
        try:
            return f(*a)
        except TdsError as e:
            LAST.err = e
            raise
    return call


def sqlite_error(e, sql):
    m = str(e)
    if 'user-defined function raised exception' in m and getattr(LAST, 'err', None):
        return LAST.err
    for pat, n, fmt in ((r'no such table: (?:\w+\.)?(\S+)', 208, "Invalid object name '%s'."),
                        (r'no such column: (\S+)', 207, "Invalid column name '%s'."),
                        (r'UNIQUE constraint failed: (\S+)', 2627, 'Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (%s).'),
                        (r'NOT NULL constraint failed: (\S+)', 515, "Cannot insert the value NULL into column '%s'; column does not allow nulls."),
                        (r'FOREIGN KEY constraint failed()', 547, 'The statement conflicted with a FOREIGN KEY constraint.%s'),
                        (r'near "([^"]*)": syntax error', 102, "Incorrect syntax near '%s'.")):
        g = re.search(pat, m)
        if g:
            return TdsError(n, fmt % g.group(1) + ' [' + m + ']')
    return TdsError(50000, m + ' [' + sql[:200] + ']')

# ------------------------------------------------------------------ session: one client connection


def getdate():
    return iso(dt.datetime.now())


class Session:
    def __init__(self):
        self.db = sqlite3.connect(DBPATH, isolation_level=None, check_same_thread=False, timeout=20)
        self.db.execute('PRAGMA foreign_keys=ON')
        for name, n, f in (('tsql_convert', -1, tsql_convert), ('getdate', 0, getdate), ('tsql_dateadd', 3, dateadd),
                           ('tsql_datediff', 3, datediff), ('tsql_datepart', 2, datepart), ('space', 1, lambda n: ' ' * int(n or 0))):
            self.db.create_function(name, n, udf(f))
        self.context = {}
        self.db.create_function('session_context', 1, self.context.get)
        for f in [p for p in PROCS.values() if p[0] == 'func']:
            self.function(f)
        self.nocount = self.fmtonly = self.browse = False
        self.tran, self.txid, self.inproc, self.out = 0, 0, 0, bytearray()

    def done(self, status, cmd, count):
        self.out += done(0xff if self.inproc else 0xfd, status | 1, cmd, count)

    def run(self, t, vars):
        for st in parse_list(t, 0, False)[0]:
            self.exec(st, vars)

    def exec(self, st, vars):
        if st[0] == 'block':
            for s in st[1]:
                self.exec(s, vars)
        elif st[0] == 'if':
            if self.scalar(['CASE', 'WHEN'] + st[1] + ['THEN', '1', 'ELSE', '0', 'END'], vars):
                self.exec(st[2], vars)
            elif st[3]:
                self.exec(st[3], vars)
        elif st[0] in ('proc', 'func'):
            PROCS[st[1].lower()] = st
            if st[0] == 'func':
                self.function(st)
        else:
            self.sql(st[1], vars)

    def function(self, f):
        """A scalar function of the schema as an SQLite function: its body runs with the arguments as parameters."""
        def run(*a):
            vars = {p[0]: v for p, v in zip(f[2], a)}
            try:
                for st in f[3]:
                    self.exec(st, vars)
            except Ret as r:
                return r.args[0]
        self.db.create_function(f[1], len(f[2]), udf(run))

    def query(self, sql, used=(), vars=None):
        for n in used:
            if n not in vars:
                raise TdsError(137, 'Must declare the scalar variable "@%s".' % n)
        try:
            return self.db.execute(sql, {'v_' + n: to_sqlite(vars[n]) for n in used})
        except sqlite3.Error as e:
            raise sqlite_error(e, sql)

    def scalar(self, t, vars):
        used = set()
        row = self.query('SELECT ' + tr([x if isinstance(x, tuple) else ('id', x) for x in t], used), used, vars).fetchone()
        return row[0] if row else None

    def tx(self, what, name=''):
        desc = lambda: b'\x08' + struct.pack('<Q', self.txid)
        if what == 'BEGIN':
            self.tran += 1
            if self.tran == 1:
                self.query('BEGIN IMMEDIATE')
                self.txid = next(TXIDS)
                self.out += envchange(8, desc(), b'\0')
        elif what == 'SAVE':
            self.query('SAVEPOINT "%s"' % name)
        elif not self.tran:
            raise TdsError(3902 if what == 'COMMIT' else 3903, 'The %s TRANSACTION request has no corresponding BEGIN TRANSACTION.' % what)
        elif what == 'ROLLBACK' and name:
            self.query('ROLLBACK TO "%s"' % name)
        elif what == 'COMMIT' and self.tran > 1:
            self.tran -= 1
        else:
            self.query(what)
            self.tran = 0
            self.out += envchange(9 if what == 'COMMIT' else 10, b'\0', desc())

    def sql(self, t, vars):
        k, k2 = kw(t[0]), (kw(t[1]) if len(t) > 1 else '')
        if k == 'SET' and t[1][0] == 'var':
            vars[t[1][1][1:].lower()] = self.scalar(t[3:], vars)
        elif k == 'SET':
            opt = {'NOCOUNT': 'nocount', 'FMTONLY': 'fmtonly', 'NO_BROWSETABLE': 'browse'}.get(k2)
            if opt:
                setattr(self, opt, kw(t[-1]) == 'ON')
        elif k == 'DECLARE':
            for p in split_top(t[1:], ','):
                eq = next((n for n, x in enumerate(p) if x[1] == '='), None)
                vars[p[0][1][1:].lower()] = self.scalar(p[eq + 1:], vars) if eq else None
        elif k == 'RETURN':
            raise Ret(self.scalar(t[1:], vars) if len(t) > 1 else 0)
        elif k in ('BEGIN', 'COMMIT', 'ROLLBACK', 'SAVE'):
            rest = [x[1] for x in t[1:] if kw(x) not in ('TRAN', 'TRANSACTION', 'WORK')]
            self.tx(k, rest[0] if rest and k != 'BEGIN' else '')
        elif k in ('EXEC', 'EXECUTE'):
            self.exec_call(t[1:], vars)
        elif k == 'SELECT' and len(t) > 2 and t[1][0] == 'var' and t[2][1] == '=':  # SELECT @a = x, ... FROM
            f, used = stmt_from(t), set()
            items = split_top(t[1:f], ',')
            for row in self.query('SELECT ' + ', '.join(tr(it[2:], used) for it in items) + ' ' + tr(t[f:], used), used, vars):
                vars.update((it[0][1][1:].lower(), v) for it, v in zip(items, row))
        elif k in ('PRINT', 'USE') or (k == 'CREATE' and k2 == 'SCHEMA') or (self.fmtonly and k != 'SELECT'):
            pass
        else:
            if k == 'CREATE':
                kinds = [kw(x) for x in t[:5]]
                n = next((n for n, x in enumerate(kinds) if x in ('TABLE', 'INDEX', 'VIEW', 'TRIGGER')), None)
                t = create_table(t) if k2 == 'TABLE' else exists_guard(t, n) if n else t
            used = set()
            cur = self.query(tr(t, used), used, vars)
            if k == 'CREATE' and k2 == 'TABLE':
                self.datetime_triggers(t[next(i for i, x in enumerate(t) if x[1] == '(') - 1][1])
            if cur.description:
                self.result(cur, t)
            elif k in ('INSERT', 'UPDATE', 'DELETE'):
                self.done(0 if self.nocount else 0x10, {'INSERT': 0xc3, 'UPDATE': 0xc5, 'DELETE': 0xc4}[k], max(cur.rowcount, 0))
            else:
                self.done(0, 0xc6, 0)

    def datetime_triggers(self, tab):
        """Text stored into a datetime column becomes a datetime (canonical text), as SQL Server converts it."""
        for _, col, decl, _, _, _ in list(self.db.execute('PRAGMA table_info("%s")' % tab)):
            if kind_of(decl) == ('dt',):
                for ev in ('INSERT', 'UPDATE OF "%s"' % col):
                    self.query('CREATE TRIGGER IF NOT EXISTS "dt_%s_%s_%s" AFTER %s ON "%s" WHEN typeof(NEW."%s") = \'text\' '
                               'AND NEW."%s" IS NOT tsql_convert(\'datetime\', NEW."%s") BEGIN UPDATE "%s" SET "%s" = '
                               'tsql_convert(\'datetime\', NEW."%s") WHERE rowid = NEW.rowid; END'
                               % ((tab, col, ev[:6], ev, tab) + (col,) * 3 + (tab,) + (col,) * 2))

    def exec_call(self, t, vars):
        """EXEC [@rc =] name arg, @p = arg [OUTPUT], ... inside a batch."""
        rc = None
        if len(t) > 1 and t[0][0] == 'var' and t[1][1] == '=':
            rc, t = t[0][1][1:].lower(), t[2:]
        n = 0
        while n < len(t) and (t[n][0] in ('id', 'qid') or t[n][1] == '.'):
            n += 1
        name = [x[1] for x in t[:n] if x[1] != '.'][-1]
        named, pos, outs = {}, [], {}
        for a in split_top(t[n:], ','):
            isout = bool(a) and kw(a[-1]) in ('OUT', 'OUTPUT')
            a = a[:-1] if isout else a
            if len(a) > 2 and a[0][0] == 'var' and a[1][1] == '=':
                pn, a = a[0][1][1:].lower(), a[2:]
                named[pn] = self.scalar(a, vars)
            elif a:
                pn = len(pos)
                pos.append(self.scalar(a, vars))
            if isout and a[0][0] == 'var':
                outs[pn] = a[0][1][1:].lower()
        ret, pv = self.call(name, named, pos)
        for pn, var in outs.items():
            vars[var] = pv[pn if isinstance(pn, str) else PROCS[name.lower()][2][pn][0]]
        if rc:
            vars[rc] = ret
        self.out += b'\x79' + struct.pack('<i', ret) + done(0xfe, 1, 0xe0, 0)

    def call(self, name, named, pos=()):
        if name.lower() == 'sp_set_session_context':  # the server's own: values for SESSION_CONTEXT(key)
            key, value = (named.get('key'), named.get('value')) if named else (list(pos) + [None, None])[:2]
            self.context[str(key)] = to_sqlite(value)
            return 0, {}
        pr = PROCS.get(name.lower())
        if not pr:
            raise TdsError(2812, "Could not find stored procedure '%s'." % name)
        pv, pos = {}, list(pos)
        for pn, dflt, isout in pr[2]:
            if pn in named or pos or dflt is not None:
                pv[pn] = named[pn] if pn in named else pos.pop(0) if pos else self.scalar(dflt, {})
            else:
                raise TdsError(201, "Procedure or function '%s' expects parameter '@%s', which was not supplied." % (name, pn))
        self.inproc, opts, ret = self.inproc + 1, (self.nocount, self.fmtonly, self.browse), 0
        try:
            for st in pr[3]:
                self.exec(st, pv)
        except Ret as r:
            ret = int(r.args[0] or 0)
        finally:  # SET options made inside a procedure end with it, as on the server
            self.inproc, (self.nocount, self.fmtonly, self.browse) = self.inproc - 1, opts
        return ret, pv

    def result(self, cur, t):
        names = [d[0] for d in cur.description]
        rows = [] if self.fmtonly else cur.fetchall()
        cols = self.describe(t, names, rows)
        o = bytearray(b'\x81' + struct.pack('<H', len(cols)))
        for n, (k, nullable, ident, tab, key) in zip(names, cols):
            fx = FIXED.get(k) if not nullable else None  # NOT NULL columns go as fixed-length types
            o += struct.pack('<IH', 0, nullable | 0x08 | (0x10 if ident else 0)) + (bytes([fx]) if fx else typeinfo(k)) + bvc(n)
        if self.browse:  # key information for FillSchema and SqlCommandBuilder: TABNAME, COLINFO
            tables = sorted({c[3] for c in cols if c[3]})
            o += token(0xa4, b''.join(b'\x01' + usvc(x) for x in tables))
            o += token(0xa5, b''.join(bytes([i + 1, tables.index(c[3]) + 1 if c[3] else 0, 0x08 * c[4] if c[3] else 0x04])
                                      for i, c in enumerate(cols)))
        for row in rows:
            o += b'\xd1' + b''.join(enc(c[0], v)[0 if c[1] or c[0] not in FIXED else 1:] for c, v in zip(cols, row))
        self.out += o
        self.done(0 if self.nocount else 0x10, 0xc1, len(rows))

    def describe(self, t, names, rows):
        """Per column (kind, nullable, identity, base table, key): a column named in the select list
        (or *) of a table in FROM/JOIN takes that table's declared type; others go by their values."""
        f = stmt_from(t)
        sel, info = t[1:f], {}
        for i in range(f, len(t) - 1):
            if (kw(t[i]) in ('FROM', 'JOIN') or (t[i][1] == '.' and lname(t[i - 1]) in ('dbo', 'main'))) \
                    and lname(t[i + 1]) not in ('', 'dbo', 'main'):
                tab = t[i + 1][1]
                sq = self.db.execute("SELECT sql FROM sqlite_master WHERE type='table' AND name=? COLLATE NOCASE", (tab,)).fetchone()
                for _, cn, decl, notnull, _, pk in self.db.execute('PRAGMA table_info("%s")' % tab.replace('"', '')):
                    ident = pk == 1 and 'AUTOINCREMENT' in (sq[0] if sq else '').upper()
                    info.setdefault(cn.lower(), (decl, not (notnull or pk), ident, tab, pk > 0))
        cols = []
        for i, n in enumerate(names):
            b, vals = info.get(n.lower()), [r[i] for r in rows]
            named = any(lname(x) == n.lower() and (j == 0 or kw(sel[j - 1]) != 'AS') and (sel + [('', '')])[j + 1][1] != '('
                        for j, x in enumerate(sel))
            base = b if b and (named or ('op', '*') in sel) else None
            k = kind_of(base[0]) if base else infer(vals)
            if k[0] == 'str' and any(isinstance(v, str) and len(v) > (k[1] if k[1] > 0 else 1e9) for v in vals):
                k = ('str', -1)
            nullable = int(not base or base[1] or None in vals)
            cols.append((k, nullable, bool(base and base[2]), base and base[3], bool(base and base[4])))
        return cols

# ------------------------------------------------------------------ requests


def rpc(sess, b):
    r = Rd(b, struct.unpack('<I', b[:4])[0])
    n = r.u('H')
    name = {10: 'sp_executesql'}.get(r.u('H'), '#') if n == 0xffff else r.take(n * 2).decode('utf-16-le')
    r.u('H')
    params = []
    while r.p < len(b) and b[r.p] not in (0x80, 0xff):
        pn, st = r.bstr(), r.u('B')
        params.append((pn, st & 1) + read_param(r))
    sess.inproc, ret, opts = 1, 0, (sess.nocount, sess.fmtonly, sess.browse)
    try:
        if name == 'sp_executesql':
            vars = {p[0][1:].lower(): p[3] for p in params[2:]}
            sess.run(tokenize(params[0][3] or ''), vars)
        else:
            ret, vars = sess.call(re.sub(r'[\[\]]', '', name).split('.')[-1], {p[0][1:].lower(): p[3] for p in params if p[0]},
                                  [p[3] for p in params if not p[0]])
        sess.out += b'\x79' + struct.pack('<i', ret)
        for i, (pn, out, k, v) in enumerate(params):
            if out:
                v = to_sqlite(vars.get(pn[1:].lower()))
                k = ('str', -1) if k[0] == 'str' and isinstance(v, str) and len(v) > k[1] > 0 else k
                sess.out += b'\xac' + struct.pack('<H', i) + bvc(pn) + b'\x01' + struct.pack('<IH', 0, 1) + typeinfo(k) + enc(k, v)
        sess.out += done(0xfe, 0, 0, 0)
    finally:  # SET options made inside sp_executesql or a procedure end with it, as on the server
        sess.inproc, (sess.nocount, sess.fmtonly, sess.browse) = 0, opts


def tm(sess, b):  # transaction manager request: 5 begin, 7 commit, 8 rollback, 9 save
    r = Rd(b, struct.unpack('<I', b[:4])[0])
    typ = r.u('H')
    if typ == 5:
        sess.tx('BEGIN')
    elif typ in (7, 8):
        name = r.take(r.u('B')).decode('utf-16-le')
        sess.tran = min(sess.tran, 1) if typ == 7 else sess.tran
        sess.tx('COMMIT' if typ == 7 else 'ROLLBACK', name)
    elif typ == 9:
        sess.tx('SAVE', r.take(r.u('B')).decode('utf-16-le'))
    sess.out += done(0xfd, 0, 0, 0)


def login_reply(b):
    psize = struct.unpack('<I', b[8:12])[0] or 4096
    ib, cch = struct.unpack('<HH', b[68:72])
    ack = b'\x01\x74\x00\x00\x04' + bvc('Microsoft SQL Server') + bytes([15, 0, 7, 0xd0])
    return (envchange(1, bvc(b[ib:ib + cch * 2].decode('utf-16-le') or 'master'), bvc('master')) +
            envchange(7, b'\x05' + COLL, b'\0') + envchange(2, bvc('us_english'), bvc('')) + token(0xad, ack) +
            envchange(4, bvc(str(psize)), bvc('4096')) + done(0xfd, 0, 0, 0)), psize


def prelogin_reply():  # version 15.0, encryption not supported (plain session), no MARS
    opts = [(0, bytes([15, 0, 7, 0xd0, 0, 0])), (1, b'\x02'), (2, b'\0'), (4, b'\0')]
    head, data = b'', b''
    for tok, v in opts:
        head += struct.pack('>BHH', tok, 5 * len(opts) + 1 + len(data), len(v))
        data += v
    return head + b'\xff' + data


def recv_exact(c, n):
    b = b''
    while len(b) < n:
        x = c.recv(n - len(b))
        if not x:
            return None
        b += x
    return b


def serve(c):
    sess, psize = None, 4096
    try:
        while True:
            data, reset, status = b'', False, 0
            while not status & 1:  # a request may span packets; the last one has EOM
                h = recv_exact(c, 8)
                if not h:
                    return
                typ, status, ln = h[0], h[1], struct.unpack('>H', h[2:4])[0]
                reset = reset or bool(status & 0x18)
                data += recv_exact(c, ln - 8) or b''
            if typ == 0x12:
                out = prelogin_reply()
            elif typ == 0x10:
                out, psize = login_reply(data)
                sess = Session()
            elif typ == 0x06:
                out = done(0xfd, 0x20, 0, 0)
            else:
                if reset:  # pooled connection handed out again: roll back and reset options
                    if sess.tran:
                        sess.db.execute('ROLLBACK')
                    sess.tran, sess.nocount, sess.fmtonly, sess.browse = 0, False, False, False
                sess.out = bytearray(envchange(18, b'\0', b'\0') if reset else b'')
                try:
                    if typ == 0x01:
                        sess.run(tokenize(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le')), {})
                        sess.out += done(0xfd, 0, 0, 0)
                    elif typ == 0x03:
                        rpc(sess, data)
                    elif typ == 0x0e:
                        tm(sess, data)
                except Ret:
                    sess.out += done(0xfd, 0, 0, 0)
                except Exception as e:
                    num, msg = (e.num, e.msg) if isinstance(e, TdsError) else (102, 'Unsupported statement: %r' % e)
                    body = struct.pack('<iBB', num, 1, 16) + usvc(msg) + bvc('stub') + bvc('') + struct.pack('<i', 1)
                    sess.out += token(0xaa, body) + done(0xfe if typ == 0x03 else 0xfd, 2, 0, 0)
                out = bytes(sess.out)
            step = max(psize - 8, 512)
            for pid, i in enumerate(range(0, max(len(out), 1), step)):
                part = out[i:i + step]
                c.sendall(struct.pack('>BBHHBB', 4, int(i + step >= len(out)), len(part) + 8, 0, (pid + 1) & 255, 0) + part)
    except OSError:
        pass
    finally:
        if sess:
            sess.db.close()
        c.close()


def load_schema(path):
    """Runs the schema; on a database that already has tables only the CREATEs, guarded by IF NOT EXISTS."""
    s = Session()
    fresh = not s.db.execute("SELECT 1 FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%'").fetchone()
    for batch in re.split(r'^\s*GO\s*;?\s*$', open(path, encoding='utf-8-sig').read(), flags=re.M | re.I):
        for st in parse_list(tokenize(batch), 0, False)[0]:
            if fresh or st[0] in ('proc', 'func') or (st[0] == 'sql' and kw(st[1][0]) == 'CREATE'):
                try:
                    s.exec(st, {})
                except TdsError as e:
                    sys.exit('schema %s: %s' % (path, e.msg))
    s.db.close()


def main():
    global DBPATH
    ap = argparse.ArgumentParser(description='SQL Server stand-in on SQLite')
    ap.add_argument('--port', type=int, default=0)
    ap.add_argument('--schema')
    ap.add_argument('--db')
    a = ap.parse_args()
    if a.db:
        DBPATH = os.path.abspath(a.db)
    else:
        tmp = tempfile.mkdtemp(prefix='sqlstub')
        atexit.register(shutil.rmtree, tmp, True)
        DBPATH = os.path.join(tmp, 'data.db')
    sqlite3.connect(DBPATH).execute('PRAGMA journal_mode=WAL').close()
    if a.schema:
        load_schema(a.schema)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    srv = socket.socket()
    srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    srv.bind(('127.0.0.1', a.port))
    srv.listen(32)
    print('listening on %d' % srv.getsockname()[1], flush=True)
    while True:
        threading.Thread(target=serve, args=(srv.accept()[0],), daemon=True).start()


if __name__ == '__main__':
    main()
