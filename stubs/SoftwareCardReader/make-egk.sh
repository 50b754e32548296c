#!/bin/sh
# Writes a software eGK (layout: see SoftwareCard.cs) into the reader folder $1 from the VSD XML files
# $2 (PD), $3 (VD) and $4 (GVD): EF.PD = length + gzip(PD), EF.VD = four offsets + gzip(VD) + gzip(GVD).
set -e
hca="$1/D27600000102"
mkdir -p "$hca"
echo 3BD396FF81B1FE451F078081052D > "$1/ATR"
word() { printf "\\$(printf %03o $(($1 >> 8)))\\$(printf %03o $(($1 & 255)))"; }
gzip -nc "$2" > "$hca/pd.gz"; gzip -nc "$3" > "$hca/vd.gz"; gzip -nc "$4" > "$hca/gvd.gz"
pd=$(wc -c < "$hca/pd.gz"); vd=$(wc -c < "$hca/vd.gz"); gvd=$(wc -c < "$hca/gvd.gz")
{ word "$pd"; cat "$hca/pd.gz"; } > "$hca/D001.01"
{ word 8; word $((8 + vd - 1)); word $((8 + vd)); word $((8 + vd + gvd - 1)); cat "$hca/vd.gz" "$hca/gvd.gz"; } > "$hca/D002.02"
rm "$hca/pd.gz" "$hca/vd.gz" "$hca/gvd.gz"
