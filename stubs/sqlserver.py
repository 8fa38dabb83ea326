# Stand-in for SQL Server: answers UpdateData's TDS and prints each procedure call.
import io, socketserver, struct

def call(data):
    f = io.BytesIO(data)
    number = lambda n: int.from_bytes(f.read(n), 'little')
    f.seek(number(4))
    line = [f.read(2 * number(2)).decode('utf-16-le')]
    f.read(2)
    while n := number(1):
        name = f.read(2 * n).decode('utf-16-le')
        f.read(9)
        size = number(2)
        line.append(f'{name}={None if size == 0xFFFF else f.read(size).decode("cp1252")}')
    print(*line, flush=True)
    return bytes.fromhex('fe1000 0000 01') + bytes(7)  # DONEPROC, one row

answers = {0x12: bytes.fromhex('00000b0006 0100110001 ff 100000000000 02'),  # PRELOGIN, no encryption
           0x10: bytes.fromhex('ad0a0001740000040000000000 e308000705 0904d00034 00 fd') + bytes(12)}  # LOGINACK, collation, DONE

class Connection(socketserver.StreamRequestHandler):
    def handle(self):
        while head := self.rfile.read(8):
            data = self.rfile.read(int.from_bytes(head[2:4], 'big') - 8)
            body = call(data) if head[0] == 3 else answers[head[0]]
            self.wfile.write(struct.pack('>BBH4x', 4, 1, len(body) + 8) + body)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Connection).serve_forever()
