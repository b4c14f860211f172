-- year_table.mdb: the year timetable. The time_table row whose u1 is '2' names in st2 the first ano of the second term.
CREATE TABLE time_table (u1 TEXT, st2 TEXT);
CREATE TABLE year_table (ano INTEGER, anow TEXT, aweekt TEXT, asubj TEXT, ailsu TEXT);
