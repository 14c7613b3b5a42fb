#!/usr/bin/env python3
"""Part of the device stand-in: leaves a personal folder as the app's sign-up would have left it.

Usage: seed.py HOME USERS.json ID [REGISTER_STEP]
Writes user row 0 (UserSQLite) of data-file user ID to HOME/PelberelUser.db and that user's token to
HOME/Settings.json (the settings stand-in's file; the app keeps the token under the key " ").
"""
import json, os, sqlite3, sys

home, users_file, user_id = sys.argv[1], sys.argv[2], int(sys.argv[3])
step = sys.argv[4] if len(sys.argv) > 4 else "MainActivity"
user = next(u for u in json.load(open(users_file)) if u["ID"] == user_id)
os.makedirs(home, exist_ok=True)
db = sqlite3.connect(os.path.join(home, "PelberelUser.db"))
db.execute("""create table if not exists UserSQLite (UserSQLiteId integer primary key not null, ID integer,
  EmailAddress varchar, DisplayName varchar, Jid varchar, LocationId integer, MoreAboutMe varchar, Age integer,
  JobName varchar, GenderId integer, HoroscoteId integer, ImageId integer, ProfileImage blob,
  RegisterStep varchar, Token varchar, City varchar, interestGender integer)""")
db.execute("""insert or replace into UserSQLite (UserSQLiteId, ID, EmailAddress, DisplayName, Jid, GenderId,
  HoroscoteId, City, Token, interestGender, RegisterStep, LocationId, ImageId) values (0, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 1, 0)""",
           (user["ID"], user["EmailAddress"], user["DisplayName"], user["Jid"], user["GenderID"], user["HoroscoteID"],
            user["City"], user["Token"], 3 - user["GenderID"], step))
db.commit()
settings = os.path.join(home, "Settings.json")
values = json.load(open(settings)) if os.path.exists(settings) else {}
values[" "] = user["Token"]
json.dump(values, open(settings, "w"))
