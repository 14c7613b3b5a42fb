-- Stand-in config: Debian's prosody as the chat.example XMPP server on loopback (used by ./start).
-- ./start sets XMPP_DIR (data, pid, log) and XMPP_PORT; nothing goes to /etc or /var.
local dir = ENV_XMPP_DIR or "/tmp/pelberel-xmpp"

run_as_root = true
data_path = dir .. "/data"
pidfile = dir .. "/prosody.pid"
log = { info = dir .. "/prosody.log" }
certificates = dir

interfaces = { "127.0.0.1" }
c2s_ports = { tonumber(ENV_XMPP_PORT) or 5222 }

modules_enabled = { "roster"; "saslauth"; "disco"; "presence"; "posix" }
modules_disabled = { "s2s" }

authentication = "internal_plain"
storage = "internal"
allow_unencrypted_plain_auth = true
c2s_require_encryption = false

VirtualHost "chat.example"
