#!/usr/bin/env bash
# Stand-in for the dispensing software, another program that isn't here: it takes each dispense
# file written at FILE, as the software does, by moving it into FOLDER under the next number
# (1.txt, 2.txt, ...), until stopped. FILE and FOLDER must be on one filesystem.
#   stubs/colorpro/colorpro.sh FILE FOLDER
mkdir -p "$2"
n=$(ls "$2" | wc -l)
while true; do
    if [ -f "$1" ]; then
        n=$((n + 1))
        mv "$1" "$2/$n.txt"
        echo "colorpro: took $2/$n.txt"
    fi
    sleep 0.1
done
