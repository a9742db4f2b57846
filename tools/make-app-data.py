#!/usr/bin/env python3
"""Writes app/, the data the program expects beside its exe (BoothScreens.InitializeFolders: Themes, Frames,
Samples, Resources, Graphics, Templates, Masks and the install folder itself), in its plainest form: blank placeholder
images for the art, the print templates' page specs, and the few documents the program opens. The build copies app/
beside the program (RightBooth.csproj). Run from the repository root: python3 tools/make-app-data.py"""
import os, struct, zlib

WHITE, BLACK = (255, 255, 255, 255), (0, 0, 0, 255)

def png(width, height, rgba=WHITE):
    raw = b''.join(b'\x00' + bytes(rgba) * width for _ in range(height))
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 6, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))

# an 8x8 white JPEG (ffmpeg -f lavfi -i color=white:s=8x8 -frames:v 1 -q:v 31 -flags +bitexact)
JPEG = bytes.fromhex(
    'ffd8ffe000104a46494600010200000100010000ffdb004300083e3e493e49555555555555645d6468686864646464686868707070838383'
    '707070686870707c7c83838f938f8787838793939b9b9bbabab2b2d9d9e0ffffffffc4004b000101000000000000000000000000000000'
    '07010100000000000000000000000000000000100100000000000000000000000000000000110100000000000000000000000000000000'
    'ffc00011080008000803011200021200031200ffda000c03010002110311003f00bf800fffd9')

def cur(size=32):
    # a 1-bit cursor: a 15x15 white square with a black edge round the hot spot (the middle), the rest transparent
    row_bytes = size // 8
    xor, mask = bytearray(row_bytes * size), bytearray(b'\xff' * row_bytes * size)
    lo, hi = size // 2 - 7, size // 2 + 7
    for y in range(lo, hi + 1):
        for x in range(lo, hi + 1):
            i = (size - 1 - y) * row_bytes + x // 8     # bottom-up rows
            bit = 0x80 >> (x % 8)
            mask[i] &= ~bit
            if lo < x < hi and lo < y < hi:
                xor[i] |= bit
    header = struct.pack('<IiiHHIIiiII', 40, size, 2 * size, 1, 1, 0, len(xor) + len(mask), 0, 0, 2, 0)
    image = header + b'\x00\x00\x00\x00\xff\xff\xff\x00' + bytes(xor) + bytes(mask)
    return (struct.pack('<HHH', 0, 2, 1) + struct.pack('<BBBBHHII', size, size, 2, 0, size // 2, size // 2, len(image), 22)
            + image)

def pdf():
    # one blank A4 page
    objects = [b'<< /Type /Catalog /Pages 2 0 R >>', b'<< /Type /Pages /Kids [3 0 R] /Count 1 >>',
               b'<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>']
    out, offsets = b'%PDF-1.4\n', []
    for n, body in enumerate(objects, 1):
        offsets.append(len(out))
        out += b'%d 0 obj\n%s\nendobj\n' % (n, body)
    xref = len(out)
    out += b'xref\n0 %d\n0000000000 65535 f \n' % (len(objects) + 1)
    out += b''.join(b'%010d 00000 n \n' % o for o in offsets)
    return out + b'trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n' % (len(objects) + 1, xref)

# the exported photo gallery (ExportWindow): the page reads the folder's listing (when a web server gives one) and
# Settings.ini (solid colour or not, background r,g,b, accent r,g,b, background image), both written by the export
INDEX = '''<!DOCTYPE html>
<html><head><meta charset="utf-8"><title>Photo gallery</title>
<style>body{font-family:sans-serif;margin:20px}a{color:inherit}img,video{width:320px;margin:6px;vertical-align:top}</style>
</head><body><div id="gallery"></div>
<script src="gallery.js"></script>
<script>
// gallery.js (written by the export): settings, the lines of Settings.ini; files, the exported photos and videos
const s = settings.split('\\n');
if (s[0] === 'True') document.body.style.background = 'rgb(' + s[1] + ')'; else if (s[3]) document.body.style.background = 'url("' + s[3] + '")';
document.body.style.color = 'rgb(' + s[2] + ')';
const gallery = document.getElementById('gallery');
for (const name of files) {
  const item = document.createElement(/\\.(mp4|mov)$/i.test(name) ? 'video' : 'img');
  item.src = encodeURIComponent(name);
  item.controls = true;
  const link = document.createElement('a');
  link.href = item.src;
  link.appendChild(item);
  gallery.appendChild(link);
}
</script></body></html>
'''

FILES = {
    # the new-event wizard (CaptureSetupForm): the themes it lists, each theme's label icons, the frame templates
    # (name: colour#icon top %#icon size %#) and the sample photo it draws them on
    **{'Themes/%s/Label/%s.png' % (theme, label): png(16, 16)
       for theme in ('Classic', 'Video') for label in ('Photo', 'Video', 'Message', 'Print')},
    'Frames/White#45#50#.png': png(20, 20),
    'Frames/Black#45#50#.png': png(20, 20, BLACK),
    # the wizard's default layout (its day-time background)
    'Layouts/Standard.png': png(30, 20),
    # the wizard's sample photo, and the green-screen window's first background (CaptureForm)
    'Samples/0.png': png(32, 24),
    # the camera preview frames of each aspect ratio (RenderPreviews at start; "r": portrait)
    **{'Resources/Aspect%sx%s%s.png' % (w, h, r): png(*((h, w) if r else (w, h)))
       for w, h in ((1, 1), (4, 3), (16, 9), (11, 9), (3, 2)) for r in ('', 'r')},
    'Resources/CameraOff.jpg': JPEG,
    'Resources/CameraOff2.jpg': JPEG,
    # the on-screen keyboard's picture keys (its smiley key: VirtualKeyboard style 7)
    'Resources/Memory/1.png': png(16, 16),
    # the default screens' pictures (BuildScreen) and the event language buttons
    **{'Graphics/%s.png' % name: png(16, 16) for name in
       ('Flash', 'Wait', 'Mail', 'Printer', 'Mobile', 'Language1', 'Language2', 'Language3', 'Language4')},
    # the print layout template of each photo count: page width#height (inches)#video length#portrait
    **{'Templates/Print layout for %s.spec' % count: b'6#4#0#False'
       for count in ['1 photo'] + ['%d photos' % n for n in range(2, 11)]},
    # the designer's web page templates: a picture, and beside it the address, width and height
    'Templates/Web pages/Blank.png': png(16, 12),
    'Templates/Web pages/Blank.png.txt': b'about:blank\r\n800\r\n600\r\n',
    # the corner mask editor's masks, copied to the data folder's Masks on first start
    'Masks/Mask.png': png(16, 12),
    # the designer's handles, the video colour picker, the export preview, the dark theme's thumbnail
    'rotate.cur': cur(),
    'rotate.png': png(16, 16),
    'resize.png': png(16, 16),
    'colorpick.png': png(16, 16),
    'videopreview.png': png(32, 24),
    'thumbnail_dark.png': png(32, 24),
    # the exported photo gallery's page, and the About box's documents
    'index.html': INDEX.encode(),
    'Licence.txt': b'RightBooth\r\n\xc2\xa9 Aire Valley Software\r\n',
    'Manual.pdf': pdf(),
    # the Terms screen's text of a new event (an event's own terms file replaces it)
    'Terms.txt': b'By taking part you agree that the photos and videos taken here may be shown, printed and shared by the '
                 b'organiser of this event.\r\n',
}

for name, data in FILES.items():
    path = os.path.join('app', name)
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)
print('%d files, %d bytes' % (len(FILES), sum(len(d) for d in FILES.values())))
