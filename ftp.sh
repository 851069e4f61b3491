#!/bin/bash
# Starts the FTP server that publications go to: vsftpd on 127.0.0.1 with a user and a folder
# of its own. Usage: ./ftp.sh   (FTP_PORT, FTP_USER, FTP_PASS and FTP_DIR change the defaults)
# A site publishes there with host 127.0.0.1, that port, user and password (Publication dialog).
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
PORT="${FTP_PORT:-2121}"
FTPUSER="${FTP_USER:-symezaftp}"
FTPPASS="${FTP_PASS:-symezaftp}"
DIR="${FTP_DIR:-$ROOT/.run/ftp/root}"
RUN="$ROOT/.run/ftp"
mkdir -p "$RUN/empty" "$DIR"

id -u "$FTPUSER" >/dev/null 2>&1 || useradd -M -d "$DIR" -s /bin/sh "$FTPUSER"
echo "$FTPUSER:$FTPPASS" | chpasswd
chown "$FTPUSER" "$DIR"
# its own PAM service: the password alone, and a refused one is answered at once
printf 'auth required pam_unix.so nodelay\naccount required pam_unix.so\nsession required pam_unix.so\n' > /etc/pam.d/symezaftp

cat > "$RUN/vsftpd.conf" <<CONF
listen=YES
listen_address=127.0.0.1
listen_port=$PORT
background=NO
anonymous_enable=NO
local_enable=YES
write_enable=YES
local_umask=022
local_root=$DIR
chroot_local_user=YES
allow_writeable_chroot=YES
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=$((PORT + 10))
pasv_max_port=$((PORT + 40))
connect_from_port_20=NO
delay_failed_login=0
secure_chroot_dir=$RUN/empty
pam_service_name=symezaftp
seccomp_sandbox=NO
isolate=NO
isolate_network=NO
vsftpd_log_file=$RUN/vsftpd.log
CONF
echo "FTP: ftp://$FTPUSER:$FTPPASS@127.0.0.1:$PORT/ -> $DIR"
exec vsftpd "$RUN/vsftpd.conf"
